using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public Animator playerAnimator;
    public Animator mapAnimator;
    public bool mapDisplayed;

    /// <summary>
    /// The engine wakes the manager before the animator states run, so they find it here.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    public void UnfurlMap()
    {
        mapAnimator.SetBool("unfurl", true);
    }
}
