/*
 * Unlocks scene buttons one after another with two-second delays and shows or hides the HUD.
 * X1Funtion makes ButtonX2 interactable two seconds after it is called, and X2Funtion does the
 * same for DressButton. HideHUD switches between the hidden and shown states.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonsScene7 : MonoBehaviour
{
    public Button InsertButton;
    public Button ButtonX1;
    public Button ButtonX2;
    public Toggle DressButton;
    public Button Hide;
    public GameObject HUDContainer;
    /// <summary>
    /// True while the HUD is shown; HideHUD reads it and flips it on each call.
    /// </summary>
    bool permitir = true;

    public void X1Funtion()
    {
        StartCoroutine(EnableButtonX2());
    }

    public void X2Funtion()
    {
        StartCoroutine(EnableDressButton());
    }

    public void HideHUD() 
    {
        if (permitir)
        {
            // Hiding moves Hide 1.2 units right and showing moves it back by the same amount, so
            // repeated toggles return it to where it started.
            Hide.transform.position += new Vector3(1.2f, 0.0f, 0.0f);
            HUDContainer.gameObject.SetActive(false);
            permitir = false;
        }
        else
        {
            Hide.transform.position -= new Vector3(1.2f, 0.0f, 0.0f);
            HUDContainer.gameObject.SetActive(true);
            permitir = true;
        }
    }
    
    IEnumerator EnableButtonX2()
    {
        yield return new WaitForSeconds(2.0f);
        ButtonX2.interactable = true;
    }

    IEnumerator EnableDressButton()
    {
        yield return new WaitForSeconds(2.0f);
        DressButton.interactable = true;
    }

}
