/*
 * Scales coordinates laid out for an 800 by 480 reference screen to the current screen size. getX
 * and getY compute the same values as percX and percY. Example: percX(400) on a 1280-wide screen
 * gives 640.
 */
using UnityEngine;

public class Utils{

	public static float percX(float valX){

		float pval = valX / 800 * 100;
		return pval/100 * Screen.width;
	}

	public static float percY(float valY){

		float pval = valY / 480 * 100;
		return pval/100 * Screen.height;
	}

	public static float getX(float valX){

		float pval = valX / 800 * 100;
		return pval/100 * Screen.width;
	}

	public static float getY(float valY){

		float pval = valY / 480 * 100;
		return pval/100 * Screen.height;
	}

	public bool isBackKeyPressed(){

		return Input.GetKeyDown(KeyCode.Escape);
	}
}
