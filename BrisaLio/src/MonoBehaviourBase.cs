/*
 * Adds an Invoke overload that takes a delegate and schedules MonoBehaviour.Invoke by the
 * delegate's method name, so the delegate must name a method on this component.
 */
using System;
using UnityEngine;

public abstract class MonoBehaviourBase : MonoBehaviour
{
	public void Invoke(Action task,float time)
	{
		Invoke( task.Method.Name, time );
	} 
}
