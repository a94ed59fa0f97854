/*
 * Declares a contract pairing a keyed Hashtable lookup with a readable and writable untyped Adus
 * value.
 */
using System;
using System.Collections;

namespace JalreRex.Commons.Data
{
	public interface IAduable
	{
		System.Collections.Hashtable GetAdusCollection(string key);
		Object Adus {get; set;}
	}
}
