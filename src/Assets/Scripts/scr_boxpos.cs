/*
 * Records the object's 2D position at Start so scr_Player can move it back later.
 */
using UnityEngine;

public class scr_boxpos : MonoBehaviour
{
    private Vector2 startpos;

    public Vector2 Startpos { get => startpos; set => startpos = value; }

    void Start()
    {
        startpos = transform.position;
    }
}
