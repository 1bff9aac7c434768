/*
 * Casts with `as` to a reference type. A null input or a wrong type logs an error and returns
 * null.
 */
using UnityEngine;
using System;

namespace ArtSharedDll
{
    public class TypeCaster
    {
        public static T TypeCastWithCheck<T>(System.Object obj) where T : class
        {
            if (obj == null)
            {
                LogWrapper.LogError("cast null to : " + typeof(T));
                return null;
            }
			
            T t = obj as T;
            if (t == null)
                LogWrapper.LogError("cast " + obj + " to : " + typeof(T));

            return t;
        }


    }
}
