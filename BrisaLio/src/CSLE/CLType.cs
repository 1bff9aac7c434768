/*
 * Wraps either a runtime Type or a script SType behind one class. A static dictionary per kind
 * keeps one wrapper for each underlying type, so repeated implicit conversions of the same type
 * return the same instance. Name, NameSpace and ToString read from whichever side is set.
 */
using System;
using System.Collections.Generic;

namespace CSLE{
	public class CLType{
		private Type type;
		private SType stype;
		
		private CLType(Type type){
			this.type = type;
		}
		
		private CLType(SType type){
			this.stype = type;
		}
		
		private static Dictionary<Type,CLType> types = new Dictionary<Type, CLType>();
		private static Dictionary<SType,CLType> stypes = new Dictionary<SType, CLType>();
		
		public override string ToString ()
		{
			if (type != null)
				return type.ToString();
			return stype.ToString ();
		}

		public string Name{
			get{
				if(type != null) return type.Name;
				return stype.Name;
			}
		}

		public string NameSpace{
			get{
				if(type != null) return type.Namespace;
				return stype.Namespace;
			}
		}

		public static implicit operator Type(CLType m){
			return m.type;
		}
		
		public static implicit operator SType(CLType m){
			if(m == null)return null;
			return m.stype;
		}
		
		public static implicit operator CLType(Type type){
			if(types.ContainsKey(type))return types[type];
			CLType ct = new CLType(type);
			types[type] = ct;
			return ct;
		}
		
		/// <summary>
		/// Cache lookup, then insert. Both dictionaries are static, so wrappers stay alive for the
		/// whole process.
		/// </summary>
		public static implicit operator CLType(SType type){
			if(stypes.ContainsKey(type))return stypes[type];
			CLType ct = new CLType(type);
			stypes[type] = ct;
			return ct;
		}
		
		
	}
}
