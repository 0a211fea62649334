/*
 * Forwards a click to ActionsF.kadikeon.BTN with index 0 to 3 chosen by this GameObject's name;
 * any other name does nothing.
 */
using UnityEngine;
public class BtnAction : MonoBehaviour {

	public void Btn()
	{
		switch (this.name) 
		{
		case "kadikeon_btn0":
			ActionsF.kadikeon.BTN(0);
			break;
		case "kadikeon_btn1":
			ActionsF.kadikeon.BTN(1);
			break;
		case "kadikeon_btn2":
			ActionsF.kadikeon.BTN(2);
			break;
		case "kadikeon_btn3":
			ActionsF.kadikeon.BTN(3);
			break;
			
		}
	}
}
