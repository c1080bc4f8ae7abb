/*
 * On any 2D collision, triggers whichever bomb or relay interfaces the other object implements,
 * then destroys that object if it is tagged Target or Candestroy.
 */
using UnityEngine;

public class itemColliderevent : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject != null)
        {
            GameObject other = collision.gameObject;
            // The checks are independent, so an object carrying several of these components
            // receives every call.
            if (other.GetComponent<IeBoom>() != null)
            {
                other.GetComponent<IeBoom>().Boom();
            }
            if (other.GetComponent<IeTransmit>() != null)
            {
                other.GetComponent<IeTransmit>().transmit();
            }
            if (other.GetComponent<IeFlyBoom>() != null)
            {
                other.GetComponent<IeFlyBoom>().Boom();
            }
            if (other.GetComponent<IeRedBoom>() != null)
            {
                other.GetComponent<IeRedBoom>().Boom();
            }
             // Destroy takes effect at the end of the frame, after the calls above have already
             // run; objects with other tags survive the hit.
             if (other.tag == "Target"|| other.tag == "Candestroy")
            {
              Destroy(other);
            }
            
        }
    }
}
