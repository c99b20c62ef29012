/*
 * Removes its own GameObject half a second after Start through a delayed Invoke.
 */
using UnityEngine;

public class DestroyCloud_m : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Invoke("DestroyIt", 0.5f );

    }
    void DestroyIt()
    {
        Destroy(gameObject);

    }

}
