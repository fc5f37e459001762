using UnityEngine;

public class failchecker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col) {

        Debug.Log("Collision is" + col.gameObject.name);
        // Every trigger contact is logged; only colliders tagged "fail" open the failed dialog.
        if(col.gameObject.tag=="fail")
        {
            GameDialogs.instance.Dia_Failed();
        }
    }
}
