using UnityEngine;

public class OnDes : MonoBehaviour
{
    private void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Destroying the same object again from OnDestroy has no further effect.
    /// </summary>
    public void OnDestroy()
    {
        Destroy(gameObject);
    }
}
