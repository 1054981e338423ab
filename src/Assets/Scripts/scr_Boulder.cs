/*
 * Slides the boulder rightward at a fixed speed and hides the sprite of each box it passes.
 */
using UnityEngine;

public class scr_Boulder : MonoBehaviour
{
    private float speed = 5.7f;

    void Update()
    {
        transform.position = new Vector2(transform.position.x + 1 * speed * Time.deltaTime, transform.position.y);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "box")
        {
            // Only the sprite is hidden and the object stays active, so scr_Player's reset can
            // show the box again.
            other.GetComponent<SpriteRenderer>().enabled = false;
        }

    }
}
