using UnityEngine;

public class levelstarter : MonoBehaviour
{
    public GameObject startstory;
    public GameObject gameplay;
    public GameObject controls;
    // Start is called before the first frame update
    void Start()
    {
        startstory.SetActive(true);
        // Invoke finds Gameplayload by name, so renaming it stops the switch; the 20 seconds
        // follow timeScale.
        Invoke("Gameplayload",20f);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Gameplayload()
    {
        startstory.SetActive(false);
        gameplay.SetActive(true);
        controls.SetActive(true);

    }
}
