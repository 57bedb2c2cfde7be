using UnityEngine;

/// <summary>
/// A click sends spriteToMove to whichever of A or B it is not exactly standing on.
/// </summary>
public class MoveOtherSpriteOnClick : MonoBehaviour
{
    public GameObject spriteToMove; // Sprite to move
    public GameObject positionSpriteA; // Target position 1
    public GameObject positionSpriteB; // Target position 2
    public float moveSpeed = 5f; // Speed of movement

    private Vector3 targetPosition; // Target position to move towards
    private bool isMoving = false; // Is the sprite currently moving?

    void OnMouseDown()
    {
        // Toggle the target position on click
        if (spriteToMove != null && positionSpriteA != null && positionSpriteB != null)
        {
            // Vector3 == uses an approximate comparison, so "at A" means within a tiny distance;
            // anywhere else, including B, sends the sprite to A.
            if (spriteToMove.transform.position == positionSpriteA.transform.position)
            {
                targetPosition = positionSpriteB.transform.position;
            }
            else
            {
                targetPosition = positionSpriteA.transform.position;
            }
            // Clicking during a move just retargets it; since the sprite is not at A yet, the
            // target becomes A.
            isMoving = true; // Start moving
        }
        else
        {
            Debug.LogError("Sprite to move or position sprites are not assigned!");
        }
    }

    void Update()
    {
        if (isMoving)
        {
            // Move the sprite towards the target position
            spriteToMove.transform.position = Vector3.MoveTowards(spriteToMove.transform.position, targetPosition, moveSpeed * Time.deltaTime);

            // Stop moving when the target is reached
            if (spriteToMove.transform.position == targetPosition)
            {
                isMoving = false;
            }
        }
    }
}
