/*
 * Drives the demo's opening UI. On start it sets a 1280x720 window. Methods wired to buttons hide
 * the intro image, choose a language by hiding LenguajeContainer and showing either the five
 * English or the five Japanese objects, and at the end swap Raw for FinishDemo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;


public class DemoScripts : MonoBehaviour
{
    public GameObject Image;
    public GameObject English;
    public GameObject English1;
    public GameObject English2;
    public GameObject English3;
    public GameObject English4;
    public GameObject Japanese;
    public GameObject Japanese1;
    public GameObject Japanese2;
    public GameObject Japanese3;
    public GameObject Japanese4;
    public GameObject LenguajeContainer;
    public GameObject FinishDemo;
    public GameObject Raw;

    void Start()
    {
        Screen.fullScreen = false;
        // The false argument keeps the window out of fullscreen, which matches the line above, at
        // a size of 1280 by 720.
        Screen.SetResolution(1280, 720, false);
    }

    public void Next()
    {
        Image.gameObject.SetActive(false);
    }

    public void Englishowo()
    {
        LenguajeContainer.gameObject.SetActive(false);
         English.gameObject.SetActive(true);
         English1.gameObject.SetActive(true);
         English2.gameObject.SetActive(true);
         English3.gameObject.SetActive(true);
         English4.gameObject.SetActive(true);
    }

    public void Japaneseowo()
    {
        LenguajeContainer.gameObject.SetActive(false);
        Japanese.gameObject.SetActive(true);
        Japanese1.gameObject.SetActive(true);
        Japanese2.gameObject.SetActive(true);
        Japanese3.gameObject.SetActive(true);
        Japanese4.gameObject.SetActive(true);
    }

    public void Finish() 
    {
        // Raw is hidden and FinishDemo shown; nothing in this class shows Raw again.
        Raw.gameObject.SetActive(false);
        FinishDemo.gameObject.SetActive(true);
    }

}
