/*
 * Keeps one static string-keyed table of objects shared by the whole program. addProxy inserts or
 * overwrites an entry, removeProxy and clearProxy drop entries, and getProxy returns them typed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Proxy
{
	public Proxy() {
	}

	private static Dictionary<string, object> dicProxyObjects = new Dictionary<string, object>();

	public static void addProxy(string key,object mObject){
		if (dicProxyObjects.ContainsKey (key)) {
			dicProxyObjects [key] = mObject;
		} else {
			dicProxyObjects.Add (key, mObject);
		}
	}

	public static T getProxy<T> (string key) where T: class {
		if (dicProxyObjects.ContainsKey (key)) {
			// A missing key yields null, but a stored object of another type makes this cast
			// throw.
			return (T)dicProxyObjects [key];
		}
		return null;
	}

	public static void removeProxy(string key){
		if (dicProxyObjects.ContainsKey (key)) {
			dicProxyObjects.Remove (key);
		}

	}	
	public static void clearProxy() {
		dicProxyObjects = new Dictionary<string, object>();
	}
}
