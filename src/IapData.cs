/*
 * Serializable holder for one purchase flag, adsBought, which defaults to false.
 */
using UnityEngine;
using System;

[Serializable()]
public class IapData {
	
	public bool adsBought;

	public IapData() {
		adsBought = false;
	}
	
	public IapData(bool adsBought) {
		this.adsBought = adsBought;
	}
}
