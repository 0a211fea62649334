/*
 * Maps a click to one of the four BarreTransfert button handlers by this GameObject's name;
 * unknown names do nothing.
 */
using UnityEngine;
public class BtnTransf : MonoBehaviour {

	public void Activer()
	{
		switch (this.name) 
		{
		case "barreTransfert_btn":
			BarreTransfert.transfbtn1();
			break;
		case "barreTransfert_btn1":
			BarreTransfert.transfbtn2();
			break;
		case "barreTransfert_btn2":
			BarreTransfert.transfbtn3();
			break;
		case "barreTransfert_btn3":
			BarreTransfert.transfbtn4();
			break;

		}

	}
}
