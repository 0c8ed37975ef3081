// A plain stand-in for the vehicle-physics asset's input component, not the asset: it only holds
// the inputs that the mobile controls set.
namespace EVP
{
	public class VehicleStandardInput : UnityEngine.MonoBehaviour
	{
		public float forwardInput;
		public float reverseInput;
		public float handbrakeInput;
	}
}
