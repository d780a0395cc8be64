using UnityEngine;

/* Pages shown one after another on the PageManager, fps pages a second. */
public class AnimatedPage : MonoBehaviour
{
    public Page[] pages;
    public float fps;
    public bool repeat;
}
