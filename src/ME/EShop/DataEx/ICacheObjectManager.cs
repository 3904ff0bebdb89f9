/*
 * Exposes a System.Type through DataExObjectType, its only member.
 */
using System;


namespace ME.EShop.DataEx
{
	public interface ICacheObjectManager
	{
		Type DataExObjectType { get; }
	}
}
