/*
 * Plays the secondary button panel's animations on demand, restarting the chosen Animator state
 * from its first frame on layer 0 at each call.
 */
using UnityEngine;

public class SecondaryButtonsAnimationManager : MonoBehaviour
{
    public static SecondaryButtonsAnimationManager instance;

    void Awake()
    {
        instance = this;
    }

    public void AnimateMaskOn()
    {
        this.GetComponent<Animator>().Play("AnimateMaskOn", 0, 0f);
    }

    public void AnimateContent(bool ison)
    {
        if (ison)
        {
            this.GetComponent<Animator>().Play("AnimateContentOn", 0, 0f);
        }
        else
        {
            this.GetComponent<Animator>().Play("AnimateContentOff", 0, 0f);
        }
    }
}
