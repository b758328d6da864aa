/*
 * Controls the player character. On start it records the level's build index and moves to the
 * spawn point held in GlobalData. Each frame on the ground layer, it turns horizontal and jump
 * input into velocity and animator flags. Side contacts nudge the body along the contact normal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Rigidbody2D rigidBody;
    [SerializeField] private LayerMask ground;
    private Collider2D coll;

    [Header("Speed and Jump")]
    public int speed = 5;
    public int jump = 5;

    private SpriteRenderer spriteRenderer;
    private Animator animatorComponent;

    public GameObject player;

    void Start()
    {
        GlobalData.Instance.currentScene = SceneManager.GetActiveScene().buildIndex;
        rigidBody = gameObject.GetComponent<Rigidbody2D>();
        coll = gameObject.GetComponent<Collider2D>();
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        animatorComponent = gameObject.GetComponent<Animator>();
        // Moves the player GameObject, which need not be this one, to the stored point at z 0,
        // with default(Quaternion) as the rotation.
        player.transform.SetPositionAndRotation(new Vector3(GlobalData.Instance.playerX, GlobalData.Instance.playerY), default);
    }

    void Update()
    {
        updatePlayerPosition();
    }

    private void updatePlayerPosition()
    {
        float inputDirection_x = Input.GetAxis("Horizontal");
        float inputDirection_y = Input.GetAxis("Jump");
        // Input is applied only while touching the ground layer. In the air the velocity and
        // animator flags are left as they are.
        if (coll.IsTouchingLayers(ground))
        {
            if (inputDirection_x < 0)
            {
                rigidBody.velocity = new Vector2(-speed, rigidBody.velocity.y);
                spriteRenderer.flipX = true;
                animatorComponent.SetBool("isRun", true);
                animatorComponent.SetBool("isJump", false);
            }
            else if (inputDirection_x > 0)
            {
                rigidBody.velocity = new Vector2(speed, rigidBody.velocity.y);
                spriteRenderer.flipX = false;
                animatorComponent.SetBool("isRun", true);
                animatorComponent.SetBool("isJump", false);
            }
            else
            {
                // With no horizontal input the whole velocity, vertical part included, is zeroed.
                rigidBody.velocity = Vector2.zero;
                animatorComponent.SetBool("isRun", false);
            }
            // Jump runs after the horizontal step and replaces only the vertical speed, so with
            // speed 5 and jump 5, right plus jump gives (5, 5).
            if (inputDirection_y > 0)
            {
                rigidBody.velocity = new Vector2(rigidBody.velocity.x, jump);
                animatorComponent.SetBool("isJump", true);
                animatorComponent.SetBool("isRun", false);
            }
            else
            {
                animatorComponent.SetBool("isJump", false);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Up to four contacts are read, and unused slots keep a zero normal that fails the test
        // below. A normal x of exactly 1 or -1 moves the body 0.05 units along it.
        var contacts = new ContactPoint2D[4];
        collision.GetContacts(contacts);
        for (int i = 0; i < contacts.Length; i++)
        {
            Vector2 normal = contacts[i].normal;
            if (normal.x == 1 || normal.x == -1)
            {
                rigidBody.MovePosition(new Vector2(rigidBody.position.x + normal.x * 0.05f, rigidBody.position.y));
                return;
            }
        }
    }
}
