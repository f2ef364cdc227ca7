/*
 * Runs a cube editor each frame in one of four modes (adding, removing, dividing, painting),
 * driven by the cube and triangle index that RootLink.CameraMgrLink reports under the cursor. Each
 * mode draws a preview copy of m_gTempCube on the hovered cube or beside the hovered face, then
 * acts on mouse release, or while the button is held when painting. Adding sizes new cubes from
 * m_fSizeOfCraft and offsets them by posSizeOfCraft so their faces touch, while dividing swaps a
 * cube for eight half-size ones. Removals and paints are appended to lActions, and pivot marks the
 * newest entry that checkUndo and checkRedo step back from or forward to.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs a GameObject named RootManager that carries a Root component, and needs m_gCube and
/// m_gTempCube assigned in the Inspector.
/// </summary>
public class CubeDesign : MonoBehaviour {

	//Toggle Combo, at all times only one of them are true
	private bool m_bAdding = true; //this na ung toggle
	private bool m_bRemoving;
	private bool m_bDividing;
	private bool m_bPainting;

	//size of cube, so it initializes at 'll' which is 1
	private float m_fSizeOfCraft = 1;
	public GameObject m_gCube; //prefab of cube
	private GameObject m_gCubeMod; //modified, since you'll destroy it everytime you realize you're adding more

	/// <summary>
	/// Added to every axis of the preview's scale in the remove, divide and paint modes, so a
	/// hovered cube of 0.5 gets a preview of 0.5001 that slightly encloses it.
	/// </summary>
	private float m_fExtra = 0.0001f; //extra space so that the temp touches the cube
	public GameObject m_gTempCube; //prefab of temp cube
	private GameObject m_TempCube; //modified, since you'll destroy it everytime you move your mouse

	/// <summary>
	/// Tag searched by Start and Update to find the cubes in the scene.
	/// </summary>
	private string Tag4SaveObjs = "Orb"; //you can change tag to save data in m_aObjs
	private GameObject m_gEmptyObjMod; //no use. sample lang ito how to modify a gameobject upon instantiate.

	//global variables, so it's less create a new variable
	private float posSizeOfCraft;

	public float r; //no use
	public float g; //no use
	public float b;	//no use

	/// <summary>
	/// Colour applied by the paint mode; cubes already in this colour are skipped.
	/// </summary>
	public Color tempColor;
	
	/// <summary>
	/// Cached result of the tag search. It is refreshed at Start, on each left-button release and
	/// after a respawn, and destroyed entries stay in it until then.
	/// </summary>
	private GameObject[] objs;

	/// <summary>
	/// One undo entry. name picks the branch in checkUndo and checkRedo, gArray[0] is the affected
	/// cube, and scale and pos let a removed cube be rebuilt. color holds the cube's colour at
	/// removal, or for a paint whichever colour is not currently shown, swapped on every undo or
	/// redo.
	/// </summary>
	private class cAction
	{
		public string name;
		public Vector3 scale;
		public Vector3 pos;
		public GameObject[] gArray;
		public Color color;
	}

	/// <summary>
	/// Set in Awake, so it is ready before Start and every Update; all hover data comes through its
	/// CameraMgrLink.
	/// </summary>
	private Root RootLink;

	/// <summary>
	/// Undo history in the order edits were made.
	/// </summary>
	private List<cAction> lActions = new List<cAction>();

	/// <summary>
	/// Index of the newest applied entry in lActions. addAction sets it to the last index,
	/// checkUndo lowers it and checkRedo raises it, so pivot + 1 is the next entry to redo.
	/// </summary>
	private int pivot;

	/// <summary>
	/// Request flags read by loop, each handled once and then cleared.
	/// </summary>
	private bool isRedo;

	private bool isUndo;

	private void Awake()
	{
		// GameObject.Find returns null when no object has that name, and GetComponent on null
		// would throw, so the scene must contain RootManager.
		RootLink = GameObject.Find("RootManager").GetComponent<Root>();
	}

	void Start()
	{
		objs = GameObject.FindGameObjectsWithTag(Tag4SaveObjs);

		// When the scene already holds tagged objects, no origin cube is made here.
		if(objs.Length < 1)
		{
			m_gCubeMod = Instantiate(m_gCube, Vector3.zero, MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";
		}
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonUp(0))
		{
			// This query runs before the modes handle the same click, so a cube that the click
			// creates only appears in objs at the next release.
			objs = GameObject.FindGameObjectsWithTag(Tag4SaveObjs);
		}

		// If every cube was removed, a new origin cube is spawned and the list refreshed so the
		// editor never runs with nothing to build on. A cube removed since the last query counts
		// as gone.
		if(System.Array.TrueForAll(objs, o => !o))
		{
			m_gCubeMod = Instantiate(m_gCube, Vector3.zero, MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";
			objs = GameObject.FindGameObjectsWithTag(Tag4SaveObjs);
		}

		if(m_bAdding)
		{
			if(Input.GetKeyUp(KeyCode.O) || Input.GetKeyUp(KeyCode.KeypadPlus))
			{
				// Doubling is allowed only below 1, so the size tops out at 1: 0.5 becomes 1, and
				// 1 stays 1.
				if(m_fSizeOfCraft < 1)
				{
					m_fSizeOfCraft *= 2;	//increase by double the size
				}
			}
			
			if(Input.GetKeyUp(KeyCode.L) || Input.GetKeyUp(KeyCode.KeypadMinus))
			{
				// Halving stops once the size is no longer above 3.906250E-3. Starting from 1,
				// eight presses reach 0.00390625 and a ninth does nothing.
				if(m_fSizeOfCraft > 3.906250E-3f ) //eto naging limit, dunno why
				{
					m_fSizeOfCraft /= 2; //decrease by halving the size
				}
			}

			// gHitObj is the hovered cube; when nothing is hovered, the else branch drops the
			// preview.
			if(RootLink.CameraMgrLink.gHitObj)
			{
				// Order matters. The offset and the template scales use the current size, and only
				// afterwards may ChangeScaleOnAdd snap the size to the hovered cube, which those
				// two steps pick up on the next frame.
				GetHitObjectScale();
				
				SetupTempCubeScale();
				
				ChangeScaleOnAdd();
				
				CreateAddTempObject();

				// The click reuses this frame's posSizeOfCraft and template scale, so the cube
				// lands where the preview was drawn.
				if(Input.GetMouseButtonUp(0))
				{
					OnClickCreate();
				}
			}
			else
			{
				if(m_TempCube)
				{
					Destroy(m_TempCube);
				}
			}
		}

		if(m_bRemoving)
		{
			if(RootLink.CameraMgrLink.gHitObj)
			{
				// The preview copies the hovered cube's scale rather than m_fSizeOfCraft, so it
				// outlines that cube whatever its size.
				m_gTempCube.transform.localScale = RootLink.CameraMgrLink.gHitObj.transform.localScale;
				m_gTempCube.transform.localScale = AddToScaleCubed(m_gTempCube.transform.localScale, m_fExtra);
				CreateDelTempObject();
				if(Input.GetMouseButtonUp(0))
				{
					GameObject[] gArray = new GameObject[]
					{
						RootLink.CameraMgrLink.gHitObj
					};
					// Scale, position and colour are captured before Destroy, because checkUndo
					// rebuilds the cube from these values.
					addAction("Remove", RootLink.CameraMgrLink.gHitObj.transform.localScale, RootLink.CameraMgrLink.gHitObj.transform.position, gArray, RootLink.CameraMgrLink.gHitObj.GetComponent<Renderer>().material.color);
					Destroy(RootLink.CameraMgrLink.gHitObj);
				}
			}
			else
			{
				if(m_TempCube)
				{
					Destroy(m_TempCube);
				}
			}
		}

		if(m_bDividing)
		{
			if(RootLink.CameraMgrLink.gHitObj)
			{
				m_gTempCube.transform.localScale = RootLink.CameraMgrLink.gHitObj.transform.localScale;
				m_gTempCube.transform.localScale = AddToScaleCubed(m_gTempCube.transform.localScale, m_fExtra);
				CreateDelTempObject();
				// Only a cube whose x-scale is above 3.906250E-3 can be split; at or below it the
				// preview still shows, but clicks do nothing.
				if(RootLink.CameraMgrLink.gHitObj.transform.localScale.x > 3.906250E-3f ) //ganyang ang limit dito
				{
					if(Input.GetMouseButtonUp(0))
					{
						DivideCube();
					}
				}
			}
			else
			{
				if(m_TempCube)
				{
					Destroy(m_TempCube);
				}
			}
		}

		if(m_bPainting)
		{
			if(RootLink.CameraMgrLink.gHitObj)
			{
				m_gTempCube.transform.localScale = RootLink.CameraMgrLink.gHitObj.transform.localScale;
				m_gTempCube.transform.localScale = AddToScaleCubed(m_gTempCube.transform.localScale, m_fExtra);
				CreateDelTempObject();
				// GetMouseButton is true every held frame, so a held stroke paints each cube it
				// crosses; a cube already in the colour records no further "Paint" action.
				if(Input.GetMouseButton(0) && RootLink.CameraMgrLink.gHitObj.GetComponent<Renderer>().material.color != tempColor)
				{
					GameObject[] gArray = new GameObject[]
					{
						RootLink.CameraMgrLink.gHitObj
					};
					// The entry stores the colour from before painting, which checkUndo swaps back
					// in.
					addAction("Paint", RootLink.CameraMgrLink.gHitObj.transform.localScale, RootLink.CameraMgrLink.gHitObj.transform.position, gArray, RootLink.CameraMgrLink.gHitObj.GetComponent<Renderer>().material.color);
					RootLink.CameraMgrLink.gHitObj.GetComponent<Renderer>().material.color = tempColor;
				}
			}
			else
			{
				if(m_TempCube)
				{
					Destroy(m_TempCube);
				}
			}
		}
	}

	void OnDisable()
	{
		// Returns both templates to unit size, so the next enable starts at 1 rather than at the
		// last chosen size.
		m_fSizeOfCraft = 1;
		SetupTempCubeScale();
	}

	/// <summary>
	/// With all four flags false, Update only runs the tag refresh and the respawn check.
	/// </summary>
	void ResetToggles()
	{
		m_bAdding = false;
		m_bRemoving = false;
		m_bDividing = false;
		m_bPainting = false;

		RootLink.CameraMgrLink.gHitObj = null;
	}

	/// <summary>
	/// Stores in posSizeOfCraft the centre distance between the hovered cube and a new cube of edge
	/// m_fSizeOfCraft.
	/// </summary>
	void GetHitObjectScale()
	{
		posSizeOfCraft = FormulateCraftDistanceForCube(RootLink.CameraMgrLink.gHitObj.transform.localScale, m_fSizeOfCraft); //Get the position of the craft
	}

	/// <summary>
	/// Scales both the preview template and the cube template, so every later Instantiate of either
	/// inherits m_fSizeOfCraft. Nothing changes if m_gTempCube is unassigned.
	/// </summary>
	void SetupTempCubeScale()
	{
		if(m_gTempCube)
		{
			m_gTempCube.transform.localScale = new Vector3(m_fSizeOfCraft,m_fSizeOfCraft,m_fSizeOfCraft);
			m_gCube.transform.localScale = new Vector3(m_fSizeOfCraft,m_fSizeOfCraft,m_fSizeOfCraft);
		}
	}

	/// <summary>
	/// Adds half of each edge to give the centre distance at which two axis-aligned cubes touch:
	/// v.x = 1 and Size = 0.5 give 0.5 + 0.25 = 0.75. Only x is read, so both cubes are taken as
	/// equal on all axes.
	/// </summary>
	private float FormulateCraftDistanceForCube(Vector3 v, float Size) //Example: lastScale is 1 and current Scale is 0.5, 1 is half of it's size
	{
		float s = ((v.x / 2) + (Size / 2));
		return s;	
	}

	/// <summary>
	/// Adds the same amount to all three axes: with 0.0001, a scale of (1,1,1) becomes
	/// (1.0001,1.0001,1.0001).
	/// </summary>
	Vector3 AddToScaleCubed(Vector3 Scale, float addamount) //Add addition space to avoid overlapping temp and current scale
	{
		Scale = new Vector3(Scale.x + addamount, Scale.y + addamount, Scale.z + addamount);
		return Scale;
	}

	/// <summary>
	/// When the cursor moves to a different triangle over a cube whose scale differs from the
	/// preview, the size snaps to that cube's x-scale, so additions match their neighbour. The +/-
	/// keys can change it again until the triangle changes. iLastTriangleNo is updated on every
	/// call, which is what makes the snap fire only once per triangle change.
	/// </summary>
	void ChangeScaleOnAdd() //Changes scale on the lastscale and the currentscale
	{
		if(RootLink.CameraMgrLink.iTriangleNo != RootLink.CameraMgrLink.iLastTriangleNo && RootLink.CameraMgrLink.gHitObj && m_gTempCube.transform.localScale != RootLink.CameraMgrLink.gHitObj.transform.localScale)
		{
			m_fSizeOfCraft = RootLink.CameraMgrLink.gHitObj.transform.localScale.x; //change scale is automatic if tempCube object has different size
		}
		RootLink.CameraMgrLink.iLastTriangleNo = RootLink.CameraMgrLink.iTriangleNo;
	}

	/// <summary>
	/// Triangles come in pairs per face: 0–1 place the preview at +z, 2–3 at +y, 4–5 at −z, 6–7 at
	/// −y, 8–9 at −x and 10–11 at +x, each posSizeOfCraft from the hovered centre. For a unit cube
	/// at the origin and a size of 0.5, triangle 2 gives (0, 0.75, 0). Any other index leaves the
	/// previous preview in place.
	/// </summary>
	void CreateAddTempObject() //follows cursor
	{
		switch(RootLink.CameraMgrLink.iTriangleNo)
		{
			case 0:
				// Every case destroys the old preview before making a new one, so only one preview
				// is kept while this runs each hovered frame.
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z + posSizeOfCraft), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 1:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z + posSizeOfCraft), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 2:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y + posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 3:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y + posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 4:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z - posSizeOfCraft), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 5:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z - posSizeOfCraft), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 6:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y - posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 7:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y - posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 8:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 9:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 10:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			case 11:
				Destroy(m_TempCube);
				m_TempCube = Instantiate(m_gTempCube, 
				                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + posSizeOfCraft, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
				            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
				                         MyF.m_qIdentity) as GameObject;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Places the preview on the hovered cube's centre; the caller sets m_gTempCube's scale first.
	/// </summary>
	void CreateDelTempObject() //follows cursor
	{
		Destroy(m_TempCube);
		m_TempCube = Instantiate(m_gTempCube, 
		                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x, 
		            RootLink.CameraMgrLink.gHitObj.transform.position.y, 
		            RootLink.CameraMgrLink.gHitObj.transform.position.z), 
		                         MyF.m_qIdentity) as GameObject;
	}

	/// <summary>
	/// Uses the same triangle-to-face table as CreateAddTempObject. For an index outside 0–11, pos
	/// stays Vector3.zero and the cube is made at the origin.
	/// </summary>
	void OnClickCreate() //create a cube on click
	{
		Vector3 pos = Vector3.zero;
		switch(RootLink.CameraMgrLink.iTriangleNo)
		{
			case 0:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z + posSizeOfCraft);
				break;
			case 1:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z + posSizeOfCraft);
				break;
			case 2:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y + posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 3:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y + posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 4:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z - posSizeOfCraft);
				break;
			case 5:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z - posSizeOfCraft);
				break;
			case 6:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y - posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 7:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y - posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 8:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 9:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 10:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			case 11:
				pos = new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + posSizeOfCraft
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.y
				                  , RootLink.CameraMgrLink.gHitObj.transform.position.z);
				break;
			default:
				break;
		}

		// The new cube inherits m_gCube's scale, which SetupTempCubeScale set to m_fSizeOfCraft
		// earlier in the frame.
		m_gCubeMod = Instantiate(m_gCube, pos, MyF.m_qIdentity) as GameObject;
		m_gCubeMod.name = "Cube";
	}

	/// <summary>
	/// A quarter of the edge is both the offset and half the child edge. A cube of 1 at the origin
	/// gives f = 0.25 and eight cubes of 0.5 centred at (±0.25, ±0.25, ±0.25), which fill the
	/// original exactly.
	/// </summary>
	void DivideCube() //divide a cube into 8 parts
	{
		if(RootLink.CameraMgrLink.gHitObj)
		{
			float f = RootLink.CameraMgrLink.gHitObj.transform.localScale.x / 4;

			// This changes the template itself, so it stays at half size until SetupTempCubeScale
			// or an undo rescales it.
			m_gCube.transform.localScale = new Vector3(f * 2, f * 2, f * 2);

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z + f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z - f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z + f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z - f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z + f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x + f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z - f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z + f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			m_gCubeMod = Instantiate(m_gCube, 
			                         new Vector3(RootLink.CameraMgrLink.gHitObj.transform.position.x - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.y - f, 
			            RootLink.CameraMgrLink.gHitObj.transform.position.z - f), 
			                         MyF.m_qIdentity) as GameObject;
			m_gCubeMod.name = "Cube";

			Destroy(RootLink.CameraMgrLink.gHitObj); //destroy the cube to be divided into 8
		}
	}

	/// <summary>
	/// Appends the entry and points pivot at it.
	/// </summary>
	void addAction(string name, Vector3 scale, Vector3 pos, GameObject[] gArray, Color color) //adds actions, so you can undo and redo
	{
		cAction c = new cAction();
		c.name = name;
		c.scale = scale;
		c.pos = pos;
		c.gArray = gArray;
		c.color = color;
		
		lActions.Add(c);
		
		pivot = lActions.Count - 1;
	}

	/// <summary>
	/// Handles at most one undo and one redo request per call, undo first. Each flag is cleared
	/// once seen, even when pivot leaves nothing to undo or redo.
	/// </summary>
	void loop() //loops everytime there's an undo or redo
	{
		if(lActions.Count > 0)
		{
			if(isUndo)
			{
				// pivot >= 0 means an applied entry remains; after undoing entry 0, pivot is -1
				// and further undos are ignored.
				if(pivot >= 0)
				{
					checkUndo();
				}
				isUndo = !isUndo;
			}
			
			if(isRedo)
			{
				// Redo needs an entry after pivot: with three entries and pivot 1, entry 2 is
				// redone and pivot becomes 2.
				if(pivot + 1 < lActions.Count)
				{
					checkRedo();
				}
				isRedo = !isRedo;
			}
		}
	}
	
	/// <summary>
	/// Redoes the entry after the pivot, the last one undone.
	/// </summary>
	void checkRedo()
	{
		switch(lActions[pivot + 1].name)
		{
			case "Add":
				break;
			case "Remove":
				// Destroys whatever gArray[0] now refers to, which after an undo is the rebuilt
				// cube.
				Destroy(lActions[pivot + 1].gArray[0]);
				pivot++;
				break;
			case "Divide":
				break;
			case "Paint":
				// Swaps rather than copies, so the entry again holds the colour to restore on the
				// next undo.
				Color tempColor = lActions[pivot + 1].gArray[0].GetComponent<Renderer>().material.color;
				lActions[pivot + 1].gArray[0].GetComponent<Renderer>().material.color = lActions[pivot + 1].color;
				lActions[pivot + 1].color = tempColor;	
				pivot++;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Reverses lActions[pivot] and then lowers pivot.
	/// </summary>
	void checkUndo()
	{
		switch(lActions[pivot].name)
		{
			case "Add":
				break;
			case "Remove":
				// Rebuilds the removed cube from the stored scale, position and colour; the stored
				// object itself was destroyed and cannot be reused, so every entry that names it
				// names the new cube from now on.
				m_gCube.transform.localScale = lActions[pivot].scale;
				m_gCubeMod = Instantiate(m_gCube, lActions[pivot].pos, MyF.m_qIdentity) as GameObject;
				m_gCubeMod.name = "Cube";
				m_gCubeMod.GetComponent<Renderer>().material.color = lActions[pivot].color;
				GameObject gRemoved = lActions[pivot].gArray[0];
				foreach(cAction c in lActions)
				{
					// ReferenceEquals compares object identity rather than using Unity's
					// destroyed-object equality, so entries that point at the destroyed cube still
					// match.
					if(ReferenceEquals(c.gArray[0], gRemoved))
					{
						c.gArray[0] = m_gCubeMod;
					}
				}
				pivot--;
				break;
			case "Divide":
				break;
			case "Paint":
				// The swap leaves the painted colour in the entry, ready for checkRedo.
				Color tempColor = lActions[pivot].gArray[0].GetComponent<Renderer>().material.color;
				lActions[pivot].gArray[0].GetComponent<Renderer>().material.color = lActions[pivot].color;
				lActions[pivot].color = tempColor;	
				pivot--;
				break;
			default:
				break;
		}
	}
}
