/*
 * Declares ExperimentManager as a Singleton subclass with no members of its own.
 */
using System.Security.Cryptography;
using RV;
using UnityEngine;

namespace FenleZa {
	public class ExperimentManager : Singleton<ExperimentManager> {
		
	}
}
