/*
 * GuiAux records mouse hover over its collider in the static Test.OverGUI and sets
 * Test.CurrentColor on click. While the cursor is not over such a GUI, Test explores TerrainFoW at
 * the cursor on a left click and paints CurrentColor on a right click.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class GuiAux : MonoBehaviour
{
    public Cor cor;
   
    /// <summary>
    /// OnMouse events fire only for objects with a collider; all GuiAux instances share the one
    /// static flag.
    /// </summary>
    void OnMouseOver ()
    {
        Test.OverGUI = true;
    }

    void OnMouseExit()
    {
        Test.OverGUI = false;
    }

   void OnMouseDown()
    {
        Test.CurrentColor = cor;
    }
}

public class Test : MonoBehaviour {
    public static bool OverGUI;
    public static Cor CurrentColor = Cor.RED;
    // Update is called once per frame
    void Update () {

        if (!OverGUI)
        {
            if (Input.GetMouseButtonDown(0))
            {
                TerrainFoW.Current.ExploreArea(Input.mousePosition, TerrainFoW.Current.ExplorationSize);
            }
            if (Input.GetMouseButtonDown(1))
            {
                TerrainFoW.Current.PaintTerrain(Input.mousePosition, TerrainFoW.Current.ExplorationSize, CurrentColor);
            }
        }
	}
}
