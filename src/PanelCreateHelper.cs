/*
 * Builds the C# source of a panel class for this GameObject and logs it, both in the editor and in
 * play mode. Start first collects this object and all its descendants into goList. It then makes
 * three passes over that list: one declares a public field for each UILabel, UISprite or
 * UITexture, one writes an initComponent body that looks each of them up by its path relative to
 * this object, and one writes a SetInfo body that blanks them. The dir field is shared scratch
 * state for getDir and must be emptied before each getDir call, because getDir only prepends to
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
[ExecuteInEditMode]
public class PanelCreateHelper : MonoBehaviour {

    /// <summary>
    /// Scratch path built by getDir: ancestor names joined with "/" plus a trailing "/", or left
    /// empty for a root object.
    /// </summary>
    string dir;
    string strReplace;
    /// <summary>
    /// The generated source text; being public, it is kept on the component as well as logged at
    /// the end of Start.
    /// </summary>
    public string allCode = string.Empty;

    public List<GameObject> goList = new List<GameObject>();

    // Use this for initialization
    void Start () {
        // goList must be filled before generating: it holds this object and every descendant,
        // parent before children, and field order in the output follows it. Both are serialized, so
        // they are emptied first for a Start that runs again on entering play mode.
        goList.Clear();
        allCode = string.Empty;
        showAllTransform(transform);

        dir = string.Empty;
        getDir(gameObject);

         // Prefix removed from each descendant's full path to get its path below this object.
         // Example: a panel Shop under UIRoot/Canvas gives "UIRoot/Canvas/Shop/", so a label at
         // UIRoot/Canvas/Shop/top/title is looked up as "top/title".
         strReplace = dir + name + "/";

        veltelix.Logger.test("  () " + strReplace);

        allCode += "using UnityEngine;\n";
        allCode += "using System.Collections;\n";
        allCode += "using System;\n";
        allCode += "using veltelix;\n";
        allCode += "namespace veltelix.prop\n";
        allCode += "{\n";
        // The generated class takes this GameObject's name and derives from ComPanel, so the name
        // must be a valid C# identifier.
        allCode += "public class " + name + " : ComPanel \n";
        allCode += "{";

        foreach (GameObject item in goList)
        {
            // Names starting with "_" and the panel itself are skipped in every pass; names starting
            // with "mask" get no field or SetInfo line but still get a lookup line.
            if (item.name.IndexOf("_") == 0 || item == gameObject)
            {
                continue;
            }
            else
            {
                if (item.name.IndexOf("mask") == 0)
                {
                    continue;
                }

                // The three checks are independent, so an object with more than one of these
                // widgets gets one line per widget type, and an object with none of them gets
                // nothing.
                if (item.GetComponent<UILabel>() != null)
                {
                    allCode += "public UILabel " + item.name + ";\n";
                }
                if (item.GetComponent<UISprite>() != null)
                {
                    allCode += "public UISprite " + item.name + ";\n";
                }
                if (item.GetComponent<UITexture>() != null)
                {
                    allCode += "public UITexture " + item.name + ";\n";
                }
            }
        }


        allCode += "bool isInit=false;\n";
        allCode += "void Start()\n";
        allCode += "{\n";
        allCode += " initComponent(); \n";
        allCode += " }\n";
        allCode += "void initComponent()\n";
        allCode += " {\n";
        allCode += "    if (isInit == true) return;\n";
        allCode += "    isInit = true;\n";

        foreach (GameObject item in goList)
        {
            if (item.name.IndexOf("_") == 0 || item == gameObject)
            {
                continue;
            }
            else
            {

                dir = string.Empty;
                getDir(item);

                // dir now holds the item's full path from the scene root, such as
                // "UIRoot/Canvas/Shop/top/title".
                dir += item.name;

                dir = dir.Replace(strReplace, string.Empty);

                if (item.GetComponent<UILabel>() != null)
                {
                    allCode += item.name + " = transform.FindChild(\"" + dir + "\").GetComponent<UILabel>();\n";
                }
                if (item.GetComponent<UISprite>() != null)
                {
                    allCode += item.name + " = transform.FindChild(\"" + dir + "\").GetComponent<UISprite>();\n";
                }
                if (item.GetComponent<UITexture>() != null)
                {
                    allCode += item.name + " = transform.FindChild(\"" + dir + "\").GetComponent<UITexture>();\n";
                }
            }
        }

        // The generated code expects direct children named mask and closeBtn and wires both to
        // Hide; these two lines add no newline, so they share one line in the output.
        allCode += "ViewUtil.AddButtonClickEvent(transform.FindChild(\"mask\").gameObject, Hide);";
        allCode += "ViewUtil.AddButtonClickEvent(transform.FindChild(\"closeBtn\").gameObject, Hide);";
        allCode += " }\n";
        allCode += "public void SetInfo()\n{";


        foreach (GameObject item in goList)
        {
            if (item.name.IndexOf("_") == 0 || item == gameObject)
            {
                continue;
            }
            else
            {
                if (item.name.IndexOf("mask") == 0)
                {
                    continue;
                }

                if (item.GetComponent<UILabel>() != null)
                {
                    allCode += item.name + ".text = \"\";\n";
                }
                if (item.GetComponent<UISprite>() != null)
                {
                    allCode += item.name + ".spriteName = \"\";\n";
                }
                if (item.GetComponent<UITexture>() != null)
                {
                    allCode += item.name + ".mainTexture = null;\n";
                }
            }
        }
        allCode += "\n}";
        allCode += "}\n";
        allCode += "}\n";

        veltelix.Logger.test("" + allCode);

    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Depth-first pre-order walk: each object is added before its children, and children follow
    /// sibling index order, so goList begins with this object.
    /// </summary>
    void showAllTransform(Transform target)
    {


        goList.Add(target.gameObject);

        for (int i = 0; i < target.childCount; i++)
        {

            showAllTransform(target.transform.GetChild(i));
        }
    }

    /// <summary>
    /// Climbs to the scene root and puts each parent's name in front of dir; it stops at an object
    /// with no parent, so a root object leaves dir unchanged.
    /// </summary>
    void getDir(GameObject go)
    {
       
        if (go.transform.parent != null)
        {
            dir = go.transform.parent.name + "/" + dir;


            getDir(go.transform.parent.gameObject);
        }
    }



}
