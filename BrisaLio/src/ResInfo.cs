/*
 * Record of a resource's directory, name, size and MD5 hash.
 */
using UnityEngine;

public class ResInfo
{
    public int size;
    public string name = string.Empty;
    public string dir = string.Empty;
    public string md5 = string.Empty;
}
