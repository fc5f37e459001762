using UnityEngine;

public class envstart : MonoBehaviour
{
    public GameObject env;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns env once at this object's position and rotation.
        Instantiate(env,this.gameObject.transform.position,this.gameObject.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
