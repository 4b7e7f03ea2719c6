using UnityEngine;
using System.Collections;

public class Tank3DBeforePlayTutorial : MonoBehaviour {    
    public Transform[] OptionsButtons;
    public Transform PlayEnforcer;
    public BoxCollider scroll;
    /// <summary>
    /// GoToGameplay is static and true exactly while this component is enabled. OnEnable sets it
    /// and OnDisable clears it.
    /// </summary>
    public static bool GoToGameplay = false;

    /// <summary>
    /// Subscribes to static MainMenu events. OnDisable must remove the same handlers, or the static
    /// events keep calling this component after it is gone.
    /// </summary>
    void OnEnable()
    {
        MainMenu.OnPlayPressed += OnPlayPressed;
        MainMenu.OnLevel1Pressed += OnToGamePlayPressed;
        GoToGameplay = true;
        scroll.isTrigger = true;
    }
    void OnDisable()
    {
        MainMenu.OnPlayPressed -= OnPlayPressed;
        MainMenu.OnLevel1Pressed -= OnToGamePlayPressed;
        GoToGameplay = false;
        scroll.isTrigger = false;
    }
	// Use this for initialization
	void Start () {
        // Hides every option button at start, so the tutorial only offers the play path.
        foreach(Transform button in OptionsButtons)
        {
            button.gameObject.SetActive(false); //make sure that option buttons are inactive
        }
        /*
         * Design Event
         * Welcome
         */
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Welcome");
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
    void OnPlayPressed()
    {
        /*
         * Design Event
         * Welcome:Play
         */
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Welcome:Play");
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
            // Types into the first empty child TextMesh only. A prompt with no empty TextMesh
            // shows no text.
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
        // Each character waits 1/speed seconds. At 28 that is about 36 ms per character.
        for (int length = 1; length <= str.Length; length++)
        {
            text.text = str.Substring(0, length);
            yield return new WaitForSeconds(1f / speed);
        }
    }
    /// <summary>
    /// Pressing level 1 hides the play prompt.
    /// </summary>
    void OnToGamePlayPressed()
    {
        PlayEnforcer.gameObject.SetActive(false);
    }

}
