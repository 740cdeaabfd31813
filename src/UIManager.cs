using UnityEngine;

public class UIManager : MonoBehaviour
{
    // Start is called before the first frame update

    public Texture2D cursorTexture;
    public CursorMode cursorMode = CursorMode.Auto;
    public Vector2 hotSpot = Vector2.zero;

    void Start()
    {
        // Applies the custom cursor once the scene starts.
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
    }

    void OnMouseExit()
    {
        // A null texture restores the system cursor when the pointer leaves this object's
        // collider.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);

    }

}
