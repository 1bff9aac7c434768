/*
 * Plain holder pairing an integer box state with a property ID string.
 */
using System;
public class PackageBox
{
	public int boxState;
	public String propID = string.Empty;

	public PackageBox ()
	{
	}
}
