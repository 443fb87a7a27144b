/*
 * Pairs a text string with a float time; the constructors only set these fields.
 */
using UnityEngine;

public class LootMessage
{		
	public string text;
	public float time;
	
	public LootMessage()
	{
	}
	
	public LootMessage(string txt, float tm)
	{
		text = txt;
		time = tm;
	}
}
