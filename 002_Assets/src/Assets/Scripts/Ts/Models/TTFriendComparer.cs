/*
 * Two friends count as equal when their ObjectID strings match; every friend hashes to 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class TTFriendComparer : IEqualityComparer<TTFriend> {
	public bool Equals(TTFriend a, TTFriend b){
		return a.ObjectID == b.ObjectID;
	}
	
	public int GetHashCode(TTFriend friend){
		return 0;
	}
}
