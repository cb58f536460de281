using UnityEngine;

public class initializePersistentObjects : MonoBehaviour
{
    private void Awake()
    {
        // Keeps this object and its children across scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
