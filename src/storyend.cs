using UnityEngine;

public class storyend : MonoBehaviour {
    public GameObject story;
    public GameObject gameplay;
    public GameObject player;
    public GameObject fpschar;
    public GameObject standpos;
    public GameObject controls;
    void Start()
    {
        // Kept, since FindWithTag cannot find inactive objects, so skipall could not look it up
        // again.
        controls = GameObject.FindWithTag("controls");
        controls.SetActive(false);
        Invoke("Skipdelay", 1f);
       
    }
    void Skipdelay()
    {
        GameDialogs.instance.skipbtn.gameObject.SetActive(true);
    }
    void Update()
    {
        // Runs every frame, so these stay hidden while this component is enabled.
        GameDialogs.instance.RccCanvas.gameObject.SetActive(false);
        GameDialogs.instance.PauseBtn.gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Collision is" + col.gameObject.name);
        if (col.gameObject.tag == "End")
        {
            skipall();

        }
    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Collision is" + col.gameObject.name);
        if (col.gameObject.tag == "End")
        {
            skipall();

        }
    }

    void delay()
    {
        // Parented first, so the character then moves along with the boat.
        fpschar.transform.parent = player.transform;
        fpschar.transform.position = standpos.transform.position;
        fpschar.transform.rotation = standpos.transform.rotation;
      
    }
    public void skipall()
    {
        player.SetActive(true);
        story.SetActive(false);
        GameDialogs.instance.RccCanvas.gameObject.SetActive(true);
        GameDialogs.instance.PauseBtn.gameObject.SetActive(true);
        controls.SetActive(true);
        gameplay.SetActive(true);
        GameDialogs.instance.skipbtn.gameObject.SetActive(false);
        if (fpschar != null)
        {
            Debug.Log("delay in skip button");
            // Called by name, so renaming delay breaks it without a compile error.
            Invoke("delay", .1f);
        }
        

    }
}
