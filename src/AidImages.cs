/*
 * Builds a row of NGUI sprites, one for each character of the text property. Each sprite is taken
 * from the atlas sprite named after that character, and a UITable on a child object named "Images"
 * lays the row out. A setter acts only when its value changes: a new atlas or new text rebuilds
 * all sprites, and fontSize rescales the existing children. Pivot, cellAlignment and padding are
 * copied to the table, which is then repositioned, and depth re-sorts widget depths. Start creates
 * the child, and CreateSprites creates it on demand, so text set before Start still builds.
 */
using UnityEngine;
using veltelix;

[ExecuteInEditMode]
public class AidImages : MonoBehaviour
{
	[HideInInspector]
	public GameObject imagesGO;
	[HideInInspector]
	public UITable uiTable;

	[SerializeField]
	private UIAtlas _uiAtlas;
    public UIAtlas uiAtlas
    {
        get
        {
            return this._uiAtlas; 
        }
        set
        {
            // A null atlas is ignored and the previous one stays in use.
            if (value && value != _uiAtlas)
            { 
                _uiAtlas = value;
                ResetUITable(); 
            } 
        }
    }

	[SerializeField]private int _depth;
    [SerializeField]private float _fontSize = 1f;
	public float fontSize
	{
		get
		{
			return this._fontSize;
		}
		set
		{
			if (value != _fontSize)
			{
				_fontSize = value;
				// The table exists only once the "Images" child has been built; until then the
				// scale is applied when sprites are next created.
				if (uiTable)
				{
					GameFramework.Util.ResizeChildren(imagesGO, _fontSize);
					uiTable.Reposition();
				}
			}
		}
	}

    [SerializeField]private string _text = string.Empty;
    public string text
    {
        get
        {
            return this._text;
        }
        set
        {
            if (value != _text)
            {
                _text = value;
                CreateSprites(_text, _text.Length);
            }
        }
    }

    [SerializeField]private UIWidget.Pivot _pivot = UIWidget.Pivot.Center;
    public UIWidget.Pivot pivot
    {
        get
        {
            return this._pivot;
        }
        set
        {
            if (value != _pivot)
            {
                _pivot = value;
                if (uiTable)
                {
                    uiTable.pivot = _pivot;
                    uiTable.Reposition();
                }
            }
        }
    }

    [SerializeField]private UIWidget.Pivot _cellAlignment = UIWidget.Pivot.Center;
    public UIWidget.Pivot cellAlignment
    {
        get
        {
            return this._cellAlignment;
        }
        set
        {
            if (value != _cellAlignment)
            {
                _cellAlignment = value;
                if (uiTable)
                {
                    uiTable.cellAlignment = _cellAlignment;
                    uiTable.Reposition();
                }
            }
        }
    }

    [SerializeField]private Vector2 _padding = Vector2.zero;
    public Vector2 padding
    {
        get
        {
            return this._padding;
        }
        set
        {
            if (value != _padding)
            {
                _padding = value;
                if (uiTable)
                {
                    uiTable.padding = _padding;
                    uiTable.Reposition();
                }
            }
        }
    }

    public int depth
    {
        get
        {
            return _depth;
        }
        set
        {
            if (value != _depth)
            {
                _depth = value;
                if (imagesGO)
                {
                    AidSortingLayer.SortUIWidgetDepth(imagesGO, _depth);
                }
            }
        }
    }

	// Use this for initialization
	void Start ()
	{
		CreateImagesGO();
	}

	private void CreateImagesGO()
	{
		// Does nothing when the child already exists, so repeated calls keep the current sprites
		// and table settings.
		if (!imagesGO)
		{
			imagesGO = new GameObject();
	        imagesGO.AddComponent<UITable>();
            GameFramework.Util.ResetObject(imagesGO, "Images", transform);
            if (!uiTable)
            {
                uiTable = imagesGO.GetComponent<UITable>();
            }
            uiTable.pivot = _pivot;
            uiTable.cellAlignment = _cellAlignment;
            uiTable.padding = _padding;
            uiTable.Reposition();
        }
	}

	private void ResetUITable()
	{
		// Without a table nothing has been built yet, and the new atlas is used by the next
		// CreateSprites.
		if (uiTable)
		{
			uiTable.pivot = _pivot;
			uiTable.padding = _padding;
			uiTable.cellAlignment = _cellAlignment;
			CreateSprites(_text, _text.Length);
		}
	}

	private void CreateSprites(string text, int len)
	{
        // Without an atlas nothing is rebuilt and the existing sprites stay as they are.
        if (!_uiAtlas)	
        {
            Debugger.LogError("UIAtlas Not Found.");
            return;
        }
		if (!imagesGO)
		{
			CreateImagesGO();
		}
		else
		{
			// Old sprites are removed first so that the row shows only the current text.
			GameFramework.Util.DestroyChildren(imagesGO);
		}
		
		for (int i = 0; i < len; ++i)
		{
			// Characters with no sprite of that name are skipped; for example, text "1+2" with
			// only sprites "1" and "2" gives two sprites.
			string spriteName = text[i].ToString();
			UISpriteData data = _uiAtlas.GetSprite(spriteName);
			if (data != null)
			{
				var sp = NGUITools.AddSprite(imagesGO, _uiAtlas, spriteName);
				GameFramework.Util.ResetObject(sp.gameObject);
                sp.MakePixelPerfect();
			}
		}
        // Scale and depth are applied after every sprite exists, and then the table lays them out.
        GameFramework.Util.ResizeChildren(imagesGO, _fontSize);
        AidSortingLayer.SortUIWidgetDepth(imagesGO, _depth);

        uiTable.Reposition();
    }
}
