/*
 * Counts XP and quest minions: updateXpProgress adds its argument, and questUpdateMinion adds one.
 */
using UnityEngine;

public class nguiskript : MonoBehaviour {

	public int xp;
	public int minions;

	public void updateXpProgress (int xp) {
		this.xp += xp;
	}

	public void questUpdateMinion () {
		minions++;
	}
}
