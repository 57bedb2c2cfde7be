using UnityEngine;
using System.Collections;

/// <summary>
/// Moves two objects to their targets together, waits 1 s, brings them back, and fires an event at
/// each end.
/// </summary>
public class ObjectMover : MonoBehaviour
{
    [Header("Object References")]
    public Transform object1; // First object to move
    public Transform object2; // Second object to move

    [Header("Target Positions (Assigned via Empty GameObjects)")]
    public Transform targetPosition1; // Target position for object1
    public Transform targetPosition2; // Target position for object2

    [Header("Movement Settings")]
    public float moveSpeed = 2f; // Movement speed
    public float arrivalThreshold = 0.01f; // How close they need to be before stopping

    [Header("Events")]
    public UnityEngine.Events.UnityEvent onBothArrived; // Event triggered when both objects reach their target
    public UnityEngine.Events.UnityEvent onReturnedToStart; // Event triggered when both objects return to their starting position

    private Vector3 startPosition1;
    private Vector3 startPosition2;
    private bool isMovementActive = false;

    /// <summary>
    /// The start positions are taken once in Start; moving the objects later shifts where they
    /// return to.
    /// </summary>
    void Start()
    {
        startPosition1 = object1.position;
        startPosition2 = object2.position;
    }

    public void StartMovement()
    {
        // Calls during a round trip are ignored, so the two coroutines never fight over the
        // positions.
        if (!isMovementActive)
        {
            isMovementActive = true;
            StartCoroutine(MoveToTarget());
        }
    }

    private IEnumerator MoveToTarget()
    {
        // Move both objects toward their target positions
        while (Vector3.Distance(object1.position, targetPosition1.position) > arrivalThreshold ||
               Vector3.Distance(object2.position, targetPosition2.position) > arrivalThreshold)
        {
            object1.position = Vector3.MoveTowards(object1.position, targetPosition1.position, moveSpeed * Time.deltaTime);
            object2.position = Vector3.MoveTowards(object2.position, targetPosition2.position, moveSpeed * Time.deltaTime);
            yield return null;
        }

        // Trigger first event when both arrive
        onBothArrived.Invoke();

        // Wait 1 second before moving back
        yield return new WaitForSeconds(1f);

        // Move them back to starting position
        StartCoroutine(MoveBackToStart());
    }

    private IEnumerator MoveBackToStart()
    {
        while (Vector3.Distance(object1.position, startPosition1) > arrivalThreshold ||
               Vector3.Distance(object2.position, startPosition2) > arrivalThreshold)
        {
            object1.position = Vector3.MoveTowards(object1.position, startPosition1, moveSpeed * Time.deltaTime);
            object2.position = Vector3.MoveTowards(object2.position, startPosition2, moveSpeed * Time.deltaTime);
            yield return null;
        }

        // Trigger second event when both return to start
        onReturnedToStart.Invoke();

        // Reset movement flag
        isMovementActive = false;
    }
}
