/*
 * Has only empty members: constructing it or calling Start or VERIFRepartitionEnergie does
 * nothing.
 */
using UnityEngine;

public class RepartitionEnergie
{
	public RepartitionEnergie()
	{
	
	}
	public void Start ()
	{
	
	}
//#################################################################
	
	public void VERIFRepartitionEnergie()
	{
	}
}
