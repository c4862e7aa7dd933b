using UnityEngine;

/// <summary>
/// Singleton holding a shared material. The first instance wins and later ones are ignored.
/// </summary>
public class Manager_Material : MonoBehaviour
{
    private static Manager_Material instance;
   
    public Material ballColor;
    public static Manager_Material Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
