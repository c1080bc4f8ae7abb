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
    /// <summary>
    /// Hitting an item sets off every trigger interface the other object has, then removes it if
    /// tagged Target or Candestroy.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject != null)
        {
            GameObject gameObject = collision.gameObject;
            if (gameObject.GetComponent<IeBoom>() != null)
            {
                gameObject.GetComponent<IeBoom>().Boom();
            }
            if (gameObject.GetComponent<IeTransmit>() != null)
            {
                gameObject.GetComponent<IeTransmit>().transmit();
            }
            if (gameObject.GetComponent<IeFlyBoom>() != null)
            {
                gameObject.GetComponent<IeFlyBoom>().Boom();
            }
            if (gameObject.GetComponent<IeRedBoom>() != null)
            {
                gameObject.GetComponent<IeRedBoom>().Boom();
            }
             if (gameObject.tag == "Target"|| gameObject.tag == "Candestroy")
            {
              Destroy(gameObject);
            }
            
        }
    }
}
