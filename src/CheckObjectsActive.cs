/*
 * Polls each frame until all three assigned objects are active in the hierarchy, then fires an
 * event.
 */
using UnityEngine;

public class CheckObjectsActive : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;

    public UnityEngine.Events.UnityEvent onAllObjectsActive;

    void Update()
    {
        if (object1.activeInHierarchy && object2.activeInHierarchy && object3.activeInHierarchy)
        {
            onAllObjectsActive.Invoke();
            // Stops Update so the event is not fired again every frame.
            this.enabled = false;
        }
    }
}
