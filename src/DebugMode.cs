/*
 * Debug menu drawn with IMGUI that survives scene loads. In HIDE it shows one DEBUG button that
 * expands the menu. In EXPANDED it draws one button per EDEBUG_BUTTON entry, and a click calls the
 * method of the same name by SendMessage. In VIEW, the starting mode, it draws nothing. QUIT
 * collapses the menu back to HIDE.
 */
using UnityEngine;

public class DebugMode : MonoBehaviour {
	public enum EDEBUG_MODE{
		HIDE,
		EXPANDED,
		VIEW,
	};
	public enum EDEBUG_BUTTON{
		FLAG_RESET,
		AddGage,
		GageReset,
		QUIT,
		MAX
	};
	
	public enum EDEBUG_PARAM{
		FLAG_RESET,
		AddGage,
		GageReset,
		QUIT,
		MAX
	};
	static int DEBUG_COMAND_MAX = (int)EDEBUG_BUTTON.MAX;
	float margin = 20;
	float xSize = 150;
	float ySize = 50;

	int xLength = 3;

	EDEBUG_MODE eDebugMode = EDEBUG_MODE.VIEW;


	/// <summary>
	/// Each label doubles as a method name, so every string must match a method on this object.
	/// </summary>
	private string[] methodName = new string[DEBUG_COMAND_MAX];

	void Awake()
	{
		methodName[(int)EDEBUG_BUTTON.FLAG_RESET] = "FLAG_RESET";
		methodName[(int)EDEBUG_BUTTON.AddGage] = "AddGage";
		methodName[(int)EDEBUG_BUTTON.GageReset] = "GageReset";
		methodName[(int)EDEBUG_BUTTON.QUIT] = "QUIT";
    
		DontDestroyOnLoad( gameObject );
	}
	
	void OnGUI()
	{
		switch(eDebugMode)
		{
		case EDEBUG_MODE.EXPANDED:
			for (int i = 0; i < DEBUG_COMAND_MAX; i++)
			{
				int xPos = i % xLength;
				int yPos = i / xLength;

				// Buttons wrap into rows of xLength: index 3 goes to column 0, row 1, at x 0 + 20
				// = 20 and y (50 + 20) * 2 = 140.
				if (GUI.Button (new Rect (xSize*xPos  + (margin * (xPos + 1)), (ySize + margin) * (yPos + 1), xSize, ySize ), methodName[i])) {
					SendMessage(methodName[i]);
				}
			}
			break;
		case EDEBUG_MODE.HIDE:
			float hideOffsetX = 50;
			float hideOffsetY = 20;
			if (GUI.Button (new Rect (hideOffsetX , hideOffsetY, hideOffsetX + xSize, hideOffsetY + ySize ), "DEBUG")) {
				eDebugMode = EDEBUG_MODE.EXPANDED;
			}
			break;
		case EDEBUG_MODE.VIEW:
			break;
		default:
			break;
		}
	}

	void  QUIT()
	{
		eDebugMode = EDEBUG_MODE.HIDE;
	}

	void ViewVirsion()
	{
	}
	void FLAG_RESET()
	{
	}
	void AddGage()
	{
		AcGageControll.getInstance().DebugAddGage();
	}
	void GageReset()
	{
		AcGageControll.getInstance().DebugGageReset();
	}
}
