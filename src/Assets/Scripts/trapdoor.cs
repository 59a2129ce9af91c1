/*
 * When something on layer 9 hits the trapdoor, it drops as a physics body and shows the trollface
 * sprite.
 */
using UnityEngine;

public class trapdoor : MonoBehaviour
{
    public GameObject trollface;
    void Start()
    {
        
    }


    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.layer == 9)
        {
            // Once the body is Dynamic, gravity and collisions move it from then on.
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            trollface.GetComponent<SpriteRenderer>().enabled = true;
        }    
    }
}
