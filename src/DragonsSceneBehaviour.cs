using UnityEngine;

/// <summary>
/// The stage's enemy totals under the names MouseLook reads, and the alert of all enemies.
/// </summary>
public class DragonsSceneBehaviour : MonoBehaviour {

	public float TotalDragonCount {
		get { return Constants.Total_Dragons; }
	}

	public float DragonKilledCount {
		get { return Constants.KIll_count_dragons; }
	}

	/** Alerts every active enemy */
	public void AlertAll(EnemyScript enemy) {
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("enemy")) {
			EnemyScript script = go.GetComponent<EnemyScript>();
			if(script != null)
				script.alert();
		}
	}
}
