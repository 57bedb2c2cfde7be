using UnityEngine;

/// <summary>
/// Works the same as MoveOtherSpriteOnClick: a click sends the sprite to A or B, whichever it is
/// not standing on.
/// </summary>
public class MoveSpriteOnClick : MonoBehaviour
{
    public GameObject spriteToMove; // The sprite to be moved
    public GameObject positionSpriteA; // Target position Sprite A
    public GameObject positionSpriteB; // Target position Sprite B
    public float moveSpeed = 5f; // Speed at which the sprite moves

    private Vector3 targetPosition; // The current target position
    private bool isMoving = false; // Whether the sprite is moving

    void OnMouseDown()
    {
        // Toggle the target position between Sprite A and Sprite B
        if (spriteToMove != null && positionSpriteA != null && positionSpriteB != null)
        {
            // Mid-move the sprite is not at A, so a click during a move always retargets to A.
            targetPosition = spriteToMove.transform.position == positionSpriteA.transform.position
                ? positionSpriteB.transform.position
                : positionSpriteA.transform.position;
            isMoving = true; // Start moving the sprite
        }
        else
        {
            Debug.LogError("Sprite to move or position sprites are not assigned!");
        }
    }

    /// <summary>
    /// The target is the position A or B had at click time; if they move during the move, it is not
    /// followed.
    /// </summary>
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
