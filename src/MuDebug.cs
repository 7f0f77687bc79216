using UnityEngine;

public class MuDebug : MonoBehaviour
{

    public GameObject DebugText;
    public GameObject Porjectile;

	    // Use this for initialization
	    void Start ()
	    {
	
	    }
	
	    // Update is called once per frame
	    void Update ()
	    {
        // Writes the projectile's vertical speed to the UI text each frame; needs both references
        // assigned in the inspector.
        Vector3 velocity = Porjectile.GetComponent<Rigidbody>().velocity;
        DebugText.GetComponent<UnityEngine.UI.Text>().text = velocity.y.ToString();
	    }
}
