using UnityEngine;

/// <summary>
/// The constructor ignores the type argument.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{

	}
}

public class KillPlayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void KillPlayer1()
    {
        // The enemy that dies is the parent object, which must carry an EnemyController.
        gameObject.transform.parent.gameObject.GetComponent<EnemyController> ().Kill();
    }
}
