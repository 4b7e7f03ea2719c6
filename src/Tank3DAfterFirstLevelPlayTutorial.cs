using UnityEngine;
using System.Collections;

public class Tank3DAfterFirstLevelPlayTutorial : MonoBehaviour {
    public MainMenu menu;
    public Transform PlayEnforcer;
    public BoxCollider scroll;

    /// <summary>
    /// Both flags set here are put back in OnDisable, so any flag added to one method needs its
    /// opposite in the other.
    /// </summary>
    void OnEnable()
    {
        Constants.isBackButtonDisabled = true;
        scroll.isTrigger = true;
    }
    void OnDisable()
    {
        Constants.isBackButtonDisabled = false;
        scroll.isTrigger = false;
    }
    // Use this for initialization
    IEnumerator Start()
    {
        Constants.isBackButtonDisabled = true; //disable back button
        // The prompt appears 0.7 seconds after the component starts.
        yield return new WaitForSeconds(0.7f);
        ActivateObject(PlayEnforcer,"Well done Captain! You performed remarkebaly\nas expected!\nNow start the next mission, we expect nothing\nless from you.", 200);
    }

    /// <summary>
    /// Activate Object and set text object with typing effect
    /// </summary>
    /// <param name="objectToActivate"></param>
    /// <param name="str"></param>
    /// <param name="width">Split string to match width of object like (160px to 9 char of 28px font)/(200px to 11 char of 28px font)</param>
    void ActivateObject(Transform objectToActivate, string str, int width)
    {
        objectToActivate.gameObject.SetActive(true);
        TextMesh[] textComponents = objectToActivate.GetComponentsInChildren<TextMesh>();
        foreach (TextMesh textObj in textComponents)
        {
            // Only the first child TextMesh with empty text gets the message. If none is empty,
            // nothing is typed.
            if (textObj.text.Equals(string.Empty))
            {
                SetText(textObj, str, width);
                break;
                }
        }
    }
    void SetText(TextMesh text, string str, int width)
    {
        StartCoroutine(AnimateText(text, Constants.ResolveTextSize(str, width), 28));//28 is speed of transition
    }
    IEnumerator AnimateText(TextMesh text, string str, int speed)
    {
        // Reveals one more character per step. At speed 28 each step waits 1/28 s, so 56
        // characters take about 2 seconds. An empty string skips the loop.
        for (int length = 1; length <= str.Length; length++)
        {
            text.text = str.Substring(0, length);
            yield return new WaitForSeconds(1f / speed);
        }
    }
}
