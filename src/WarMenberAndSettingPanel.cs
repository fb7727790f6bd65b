/*
 * A MonoBehaviour whose constructor, Start and Update are all empty.
 */
using UnityEngine;

public class WarMenberAndSettingPanel : MonoBehaviour 
{
	public WarMenberAndSettingPanel()
	{
	} 
	
	private void Start()
	{
	} 
	
	private void Update()
	{
	} 

}
