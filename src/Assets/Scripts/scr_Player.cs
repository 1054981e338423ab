/*
 * Drives the player: it moves with WASD in FixedUpdate, sets an Animator Direction value, counts
 * coins collected through triggers and copies the count into two UI texts every frame. Entering a
 * BlockerActivator trigger turns on the blocker and the boulder. Being hit by the Boulder puts the
 * player, blocker, boulder and all ten boxes back in their starting state. Reaching Finish shows
 * the win overlay. The box reset relies on each box's scr_boxpos having recorded its position in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_Player : MonoBehaviour
{
    private Animator animator;

    /// <summary>
    /// Raised once per coin trigger and never cleared here, so coins stay counted after a boulder
    /// reset.
    /// </summary>
    private int collectedCoins;

    /// <summary>
    /// End-of-level overlay objects, which the Finish trigger only ever activates.
    /// </summary>
    [SerializeField] private GameObject blackFader;
    [SerializeField] private GameObject wintext;
    [SerializeField] private GameObject wintext2;
    [SerializeField] private GameObject backbutton;

    [SerializeField] private Text coinCounter;
    [SerializeField] private Text coinCounterWhite;

    /// <summary>
    /// The BlockerActivator trigger activates both of these, and a boulder hit deactivates them.
    /// </summary>
    [SerializeField] private GameObject Blocker;
    [SerializeField] private GameObject Boulder;

    /// <summary>
    /// Boxes the boulder can hide; each needs a SpriteRenderer and a scr_boxpos component for the
    /// reset.
    /// </summary>
    [SerializeField] private GameObject box1;
    [SerializeField] private GameObject box2;
    [SerializeField] private GameObject box3;
    [SerializeField] private GameObject box4;
    [SerializeField] private GameObject box5;
    [SerializeField] private GameObject box6;
    [SerializeField] private GameObject box7;
    [SerializeField] private GameObject box8;
    [SerializeField] private GameObject box9;
    [SerializeField] private GameObject box10;



    /// <summary>
    /// Units per second, scaled by Time.deltaTime, which inside FixedUpdate is the fixed timestep:
    /// 6 × 0.02 = 0.12 units per step at the default rate.
    /// </summary>
    private float speed = 6f;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void Update()
    {
        // Both labels are rewritten every frame, whether or not the count changed.
        coinCounter.text = collectedCoins.ToString();
        coinCounterWhite.text = collectedCoins.ToString();
    }

    void FixedUpdate()
    {
        // In the else-if chain only one key counts per step, with priority W, S, A, D, so there is
        // no diagonal movement; Direction values 1–4 follow that order and 0 means idle.
        if (Input.GetKey(KeyCode.W))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
            animator.SetInteger("Direction", 1);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
            animator.SetInteger("Direction", 2);            
        }
        else if (Input.GetKey(KeyCode.A))
        {
            transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z);
            animator.SetInteger("Direction", 3);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
            animator.SetInteger("Direction", 4);
        }
        else
        {
            animator.SetInteger("Direction", 0);
        }        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Coin")
        {
            collectedCoins++;
            // The coin is destroyed so it cannot be counted again.
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "BlockerActivator")
        {
            Blocker.SetActive(true);
            Boulder.SetActive(true);
        }

        // Resets the section: the player goes to a fixed point, the blocker and boulder are
        // switched off, and every box is shown again at its recorded start.
        if (other.gameObject.tag == "Boulder")
        {
            transform.position = new Vector2(70, -20);
            Blocker.SetActive(false);
            // The boulder is moved back before it is deactivated, so it starts again from x = 60
            // when it is next activated.
            Boulder.transform.position = new Vector2(60, -24.21f);
            Boulder.SetActive(false);

            box1.GetComponent<SpriteRenderer>().enabled = true;
            box2.GetComponent<SpriteRenderer>().enabled = true;
            box3.GetComponent<SpriteRenderer>().enabled = true;
            box4.GetComponent<SpriteRenderer>().enabled = true;
            box5.GetComponent<SpriteRenderer>().enabled = true;
            box6.GetComponent<SpriteRenderer>().enabled = true;
            box7.GetComponent<SpriteRenderer>().enabled = true;
            box8.GetComponent<SpriteRenderer>().enabled = true;
            box9.GetComponent<SpriteRenderer>().enabled = true;
            box10.GetComponent<SpriteRenderer>().enabled = true;


            // Startpos is a Vector2, so this assignment sets each box's z to 0.
            box1.transform.position = box1.GetComponent<scr_boxpos>().Startpos;
            box2.transform.position = box2.GetComponent<scr_boxpos>().Startpos;
            box3.transform.position = box3.GetComponent<scr_boxpos>().Startpos;
            box4.transform.position = box4.GetComponent<scr_boxpos>().Startpos;
            box5.transform.position = box5.GetComponent<scr_boxpos>().Startpos;
            box6.transform.position = box6.GetComponent<scr_boxpos>().Startpos;
            box7.transform.position = box7.GetComponent<scr_boxpos>().Startpos;
            box8.transform.position = box8.GetComponent<scr_boxpos>().Startpos;
            box9.transform.position = box9.GetComponent<scr_boxpos>().Startpos;
            box10.transform.position = box10.GetComponent<scr_boxpos>().Startpos;
        }

        // This branch only shows the overlay; movement input keeps working.
        if (other.gameObject.tag == "Finish")
        {
            blackFader.SetActive(true);
            wintext.SetActive(true);
            wintext2.SetActive(true);
            backbutton.SetActive(true);
            
        }
    }
}
