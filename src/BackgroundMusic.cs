using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        // Called every frame, but marking the object once is enough; it keeps this object, and the
        // music it plays, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }
}
