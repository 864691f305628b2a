/*
 * Steps through a fixed chain of scene objects: each handler deactivates one object with all its
 * children and activates the next. The chain runs mama1, dyadya1, instryment, dyadya2, mama2,
 * starik1, karta, starik2, chychelo, Sarai, and the last handler only hides Sarai. dokyment is
 * shown and hidden on its own, outside the chain.
 */
using UnityEngine;

[System.Serializable]
public class Labels : MonoBehaviour {
	public GameObject mama1;

	public GameObject dyadya1;

	public GameObject instryment;

	public GameObject dyadya2;

	public GameObject mama2;

	public GameObject starik1;

	public GameObject karta;

	public GameObject starik2;

	public GameObject chychelo;

	public GameObject Sarai;

	public GameObject dokyment;

	/// <summary>
	/// A handler touches only its own object and the next one, so calling handlers out of chain
	/// order can leave several steps active at once.
	/// </summary>
	public virtual void mamaodin () {
		mama1.SetActiveRecursively(false);
		dyadya1.SetActiveRecursively(true);
	}

	public virtual void dyadyaodin () {
		dyadya1.SetActiveRecursively(false);
		instryment.SetActiveRecursively(true);
	}

	public virtual void instrymento () {
		instryment.SetActiveRecursively(false);
		dyadya2.SetActiveRecursively(true);
	}

	public virtual void dyadyadva () {
		dyadya2.SetActiveRecursively(false);
		mama2.SetActiveRecursively(true);
	}

	public virtual void mamadva () {
		mama2.SetActiveRecursively(false);
		starik1.SetActiveRecursively(true);
	}

	public virtual void starikodin () {
		starik1.SetActiveRecursively(false);
		karta.SetActiveRecursively(true);
	}

	public virtual void kartao () {
		karta.SetActiveRecursively(false);
		starik2.SetActiveRecursively(true);
	}

	public virtual void starikdva () {
		starik2.SetActiveRecursively(false);
		chychelo.SetActiveRecursively(true);
	}

	public virtual void chycheloo () {
		chychelo.SetActiveRecursively(false);
		Sarai.SetActiveRecursively(true);
	}

	/// <summary>
	/// Ends the chain: nothing is activated after Sarai.
	/// </summary>
	public virtual void Saraio () {
		Sarai.SetActiveRecursively(false);
	}

	public virtual void dokymento () {
		dokyment.SetActiveRecursively(true);
	}

	public virtual void dokymento1 () {
		dokyment.SetActiveRecursively(false);
	}

	public virtual void Main () {}
}
