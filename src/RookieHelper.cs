using UnityEngine;
[ExecuteInEditMode]
public class RookieHelper : MonoBehaviour {

    public string dir;
    // Use this for initialization
    void Start () {

        // Ends as the full scene path, e.g. "Root/Parent/self", shown in the inspector because it
        // runs in edit mode.
        dir = name;

        getParentName(gameObject);
    }

    // Update is called once per frame
    void Update () {
	
	}

    void getParentName(GameObject go)
    {
        if (go.transform.parent!=null)
        {
            dir = go.transform.parent.name+"/"+dir;
            

           getParentName(go.transform.parent.gameObject);
        }
    }


}
