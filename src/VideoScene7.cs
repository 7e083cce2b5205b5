/*
 * Switches between video layers by hiding every child of Raws and then enabling one RawImage, and
 * changes playback speeds when buttons are pressed. Start shows Raw_01. The first InsertButton
 * call shows Raw_02, then video0 moves to Raw_03 and unlocks ButtonX1. ButtonPressed decides which
 * clips speedx1 and speedx2 change, and DressFuntion flips it while switching between Raw_04 and
 * Raw_03.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoScene7 : MonoBehaviour
{
    
    public VideoPlayer Clip_01;
    public VideoPlayer Clip_02;
    public VideoPlayer Clip_03;
    public VideoPlayer Clip_04;
    public VideoPlayer Clip_05;
    public GameObject Raws;
    public RawImage Raw_01;
    public RawImage Raw_02;
    public RawImage Raw_03;
    public RawImage Raw_04;
    public RawImage Raw_05;
    public Image DressButton;
    public Button ButtonX1;
    public Button NextButton;
    /// <summary>
    /// False selects the Clip_03 branches and true selects the Clip_04 and Clip_05 branches; only
    /// DressFuntion changes it.
    /// </summary>
    bool ButtonPressed;
    /// <summary>
    /// True until the first InsertButton call, so the intro switch and the video0 coroutine start
    /// only once.
    /// </summary>
    bool Clip0 = true;

    public void DressFuntion()
    {

        if (!ButtonPressed)
        {
            ButtonPressed = true;
            Disable();
            Clip_04.playbackSpeed = 1;
            Raw_04.gameObject.SetActive(true);
            
            DressButton.GetComponent<Image>().color = Color.magenta;
        }
        else
        {
            ButtonPressed = false;
            Disable();
            Clip_03.playbackSpeed = 1;
            Raw_03.gameObject.SetActive(true);
            DressButton.GetComponent<Image>().color = Color.white;
        }
        

    }

    public void InsertButton()
    {
        if (Clip0)
        {
            Disable();
            Raw_02.gameObject.SetActive(true);
            Clip0 = false;
            StartCoroutine(video0());
        }
        else
        {
            Clip_03.playbackSpeed = 1;
        }

        if (ButtonPressed)
        {
            Clip_04.playbackSpeed = 1;
            Clip_05.playbackSpeed = 1;
        }
    }

    public void speedx1()
    {
        
        if (!ButtonPressed)
        {
            Clip_03.playbackSpeed = 1.8f;
        }
        else
        {

            Clip_04.playbackSpeed = 1.8f;
            Clip_05.playbackSpeed = 1.8f;
        }
    }

    public void speedx2()
    {
        if (!ButtonPressed)
        {
            Clip_03.playbackSpeed = 2.5f;
        }
        else
        {
            // When ButtonPressed is set, this speed step replaces the current layer with Raw_05 at
            // 2.5x and makes NextButton interactable.
            Disable();
            Clip_05.playbackSpeed = 2.5f;
            Raw_05.gameObject.SetActive(true);
            NextButton.interactable = true;

        }
    }

    void Start()
    {
        Disable();
        Raw_01.gameObject.SetActive(true);
    }


    /// <summary>
    /// Hides every child of Raws; each caller then enables the single layer it wants shown.
    /// </summary>
    public void Disable()
    {
        for (int i = 0; i < Raws.transform.childCount; i++)
        {
            Raws.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    IEnumerator video0()
    {
        yield return new WaitForSeconds(1.8f);

        Disable();
        Raw_03.gameObject.SetActive(true);
        Clip_03.playbackSpeed = 1;

        yield return new WaitForSeconds(2.0f);
        ButtonX1.interactable = true;
    }

   
}
