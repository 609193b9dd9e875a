/*
 * Builds the level at start by streaming Level.xml and acting on each start element. Player spawns
 * the character and bike and hands their position and the main camera to LevelControl. A Block of
 * type rect becomes a coloured cube. Ball, Booster and Mine instantiate their prefabs and apply
 * scale, power and freeze settings. Attribute values pass through shared fields. Unknown elements
 * are ignored, and the reader is disposed even when building throws.
 */
using UnityEngine;
using System.Xml;

public class XMLload : MonoBehaviour {
	/// <summary>
	/// Blocks, balls, boosters and mines are parented here; the player and bike are not.
	/// </summary>
	public Transform levelParent;
	
	public LevelControl lc;

	public GameObject pChar;
	public GameObject pBike;

	public GameObject ballP;
	public GameObject boosterP;
	public GameObject mineP;

	public Material matDefBlue;
	public Material matBlack;
	public Material matBlue;
	public Material matBrown;
	public Material matGreen;
	public Material matLightPink;
	public Material matMinty;
	public Material matNavy;
	public Material matOrange;
	public Material matPink;
	public Material matPurple;
	public Material matRed;
	public Material matWhite;
	public Material matYellow;
		
	/// <summary>
	/// Every TryParse overwrites these fields and writes 0 when the attribute is missing or not a
	/// number. For example, a Block without w gets zero width.
	/// </summary>
	private float X;
	private float Y;
	private float R = 0.0f;
	private float W = 1.0f;
	private float H = 1.0f;
	
	/// <summary>
	/// Flags are read as floats and only the value 1 counts as set. For example, frozen="1"
	/// freezes, while "true" fails to parse, becomes 0 and leaves the object dynamic.
	/// </summary>
	private float FROZEN;
	private float TRIGGER;
	
	private float POW = 10.0f;
	
	void Start () {
		GameObject tempO;
		XmlReader xr = XmlReader.Create("Level.xml");
	
    try {
        while (xr.Read()) {
            // IsStartElement is true only on opening tags, so end tags and text are passed over.
            if (xr.IsStartElement()) {
                switch (xr.Name) {
                    case "LevelData" :
                        Debug.Log("LevelData Element");
                        break;
                    case "Player" :
                        Debug.Log("PLAYER");
                        float.TryParse(xr["x"], out X);
                        float.TryParse(xr["y"], out Y);
                        // Both character and bike spawn at the same point, but only the
                        // character's transform becomes lc.playerPos.
                        tempO = (GameObject)Instantiate(pChar, new Vector3(X, Y, 0.0f), Quaternion.identity);
                        tempO.tag = "Character";
                        lc.playerPos = tempO.transform;
                        tempO = (GameObject)Instantiate(pBike, new Vector3(X, Y, 0.0f), Quaternion.identity);
                        tempO.tag = "Vehicle";
                        
                        // The camera is found by tag, so an object tagged MainCamera must exist or
                        // reading transform throws.
                        lc.camPos = GameObject.FindGameObjectWithTag("MainCamera").transform;
                        break;
                    case "Block" :
                        // Blocks of any other type are read past without creating anything.
                        if(xr["type"] == "rect") {
                        	Debug.Log("Rect");
							float.TryParse(xr["x"], out X);
                        	float.TryParse(xr["y"], out Y);
							float.TryParse(xr["r"], out R);
							float.TryParse(xr["w"], out W);
							float.TryParse(xr["h"], out H);
							string col = xr["color"];
							
							tempO = GameObject.CreatePrimitive(PrimitiveType.Cube);
							tempO.tag = "Rect";
							tempO.name = "Rect";
							// Colours that are missing or unknown fall back to matDefBlue through
							// Colorize.
							tempO.renderer.material = Colorize(col);
							tempO.transform.parent = levelParent;
							tempO.transform.position = new Vector3(X, Y, 0.0f);
							// R is taken as degrees around Z, which keeps blocks flat in the z = 0
							// plane.
							tempO.transform.rotation = Quaternion.Euler(0.0f, 0.0f, R);
							tempO.transform.localScale = new Vector3(W, H, 1.0f);
                        }
                        break;
                    case "Ball" :
                    	Debug.Log("PhysObj:Ball");
                    	
                    	float.TryParse(xr["frozen"], out FROZEN);
                    	Debug.Log(FROZEN);
                    	
                        float.TryParse(xr["x"], out X);
                        float.TryParse(xr["y"], out Y);
						float.TryParse(xr["r"], out R);
						float.TryParse(xr["w"], out W);
						
						tempO = (GameObject)Instantiate(ballP, new Vector3(X, Y, 0.0f), Quaternion.Euler(0.0f, 0.0f, R));
						PhysObj tempP = (PhysObj)tempO.GetComponent("PhysObj");
						tempO.tag = "Ball";
						tempO.name = "Ball";
						tempO.transform.parent = levelParent;
						// W scales both X and Y so the ball stays round, while depth is fixed at
						// 0.7.
						tempO.transform.localScale = new Vector3(W, W, 0.7f);
						// isFrozen is set before PhysObj.Start has run on the new object, so Start
						// applies the kinematic state.
						if(FROZEN==1){
							tempP.isFrozen = true;
						}
						else {
							tempP.isFrozen  = false;
						}
                        break;
                    case "Booster" :
                    	Debug.Log("Booster");
                    	
                        float.TryParse(xr["pow"], out POW);
                        float.TryParse(xr["x"], out X);
                        float.TryParse(xr["y"], out Y);
                        float.TryParse(xr["r"], out R);
                        float.TryParse(xr["w"], out W);
                        
                        tempO = (GameObject)Instantiate(boosterP, new Vector3(X, Y, 0.0f), Quaternion.Euler(0.0f, 0.0f, R));
						Booster tempB = (Booster)tempO.GetComponent("Booster");
						tempO.tag = "Booster";
						tempO.name = "Booster";
						tempO.transform.parent = levelParent;
						// Only the booster's width comes from the file; the other two axes are
						// fixed at 3.
						tempO.transform.localScale = new Vector3(W, 3.0f, 3.0f);
						tempB.pushPower = POW;
                        break;
                    case "Mine" :
                    	Debug.Log("Mine");
                    	
                    	float.TryParse(xr["frozen"], out FROZEN);
                    	float.TryParse(xr["pow"], out POW);
                        float.TryParse(xr["x"], out X);
                        float.TryParse(xr["y"], out Y);
                        float.TryParse(xr["hasTrigger"], out TRIGGER);
                        
                        // Mines read no r or w, so they spawn unrotated at the prefab's scale.
                        tempO = (GameObject)Instantiate(mineP, new Vector3(X, Y, 0.0f), Quaternion.identity);
						Mine tempM = (Mine)tempO.GetComponent("Mine");
						tempO.tag = "Mine";
						tempO.name = "Mine";
						tempO.transform.parent = levelParent;
						tempM.power = POW;
						if(FROZEN==1){
							tempM.isFrozen = true;
							Debug.Log(tempM.isFrozen);
						}
						else {
							tempM.isFrozen = false;
							Debug.Log(tempM.isFrozen);
						}
						if(TRIGGER==1){
							// A plain TriggerAction lets a TriggerZone later unfreeze this mine
							// through OnAction.
							tempO.AddComponent("TriggerAction");
						}
                        break;
                    default :
                        
                        break;
    			}
            }
        }
    }    
    finally {
        // Disposing here closes the file on both normal exit and an exception.
        if( xr != null) (( System.IDisposable)xr).Dispose();
    }
	}
	
	/// <summary>
	/// Maps a colour name to a material. Matching is case-sensitive, and a null or unknown name
	/// returns matDefBlue.
	/// </summary>
	Material Colorize (string col) {
		Material temp = matDefBlue;

		switch (col) {
			case "black" :
				temp = matBlack;
				break;
			case "blue" :
				temp = matBlue;
				break;
			case "brown" :
				temp = matBrown;
				break;
			case "green" :
				temp = matGreen;
				break;
			case "lightpink" :
				temp = matLightPink;
				break;
			case "minty" :
				temp = matMinty;
				break;
			case "navy" :
				temp = matNavy;
				break;
			case "orange" :
				temp = matOrange;
				break;
			case "pink" :
				temp = matPink;
				break;
			case "purple" :
				temp = matPurple;
				break;
			case "red" :
				temp = matRed;
				break;
			case "white" :
				temp = matWhite;
				break;
			case "yellow" :
				temp = matYellow;
				break;
			default :
				
				break;
		}
		return temp;
	}
}
