/*
 * Declares two enums: four proxy event target choices and two owner selection options.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Ecosystem.Utils
{
	public enum ProxyEventTarget
	{
		Owner, 
		GameObject, 
		BroadCastAll, 
		FsmComponent
	}
	
	public enum OwnerSelectionOptions
	{
		Owner, 
		SpecifyGameObject
	}
}
