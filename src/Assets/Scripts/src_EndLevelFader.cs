/*
 * Slowly raises the alpha of the assigned Image: a repeating call adds 0.001 to a stored copy of
 * its color, and Update writes that copy back every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class src_EndLevelFader : MonoBehaviour
{
    [SerializeField] private Image blackFader;
    private Color color;

    private void Start()
    {
        blackFader = blackFader.GetComponent<Image>();
        color = blackFader.color;
        // The call repeats every 0.01 s with no stop, so alpha keeps growing until the object goes
        // away.
        InvokeRepeating("LessAlpha", 0f, 0.01f);
        Invoke("endOfgame", 1.2f);
    }

    private void Update()
    {
        blackFader.color = color;
    }

    private void LessAlpha()
    {
        color.a += 0.001f;
    }

    private void endOfgame()
    {

    }

}
