using UnityEngine;

public enum AdNetworkQueueType {
	RoundRobin = 0x01,				// A round robin (FIFO) queue, first added network entry is
	// called first. Once the first entry is called, that entry
	// is moved to the end of list. Network entries above the called 
	// entry get moved up.
	
	Priority = 0x02						// A sorted list, lowest values called first
	// 1,2,3..
}
