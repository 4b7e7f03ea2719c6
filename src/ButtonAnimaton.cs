/*
 * From Start onward, tweens the color of every sprite in bg back and forth between colors[0] and
 * colors[1], taking time seconds each way.
 */
using UnityEngine;

public class ButtonAnimaton : MonoBehaviour {
    public tk2dSprite[] bg;
    public Color[] colors;
    public float time = 1.0f;
    // Use this for initialization
    void Start()
    {
        LeanTween.value(gameObject, val =>
        {
            for (int i = 0; i < bg.Length; i++)
            {
                bg[i].color = val;
            }
        }, colors[0], colors[1], time).setLoopPingPong();
    }

    void forLight()
    {
    }
}
