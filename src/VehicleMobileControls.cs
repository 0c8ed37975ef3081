/*
 * Sets and clears the forward, reverse and handbrake values on the VehicleStandardInput of the
 * object tagged "Car", which Start finds once; each setter has a matching method that puts its
 * value back to zero.
 */
using UnityEngine;
public class VehicleMobileControls : MonoBehaviour
{
    public GameObject Vehicle;

    // Use this for initialization
    void Start()
    {
        // This overwrites any Vehicle set in the Inspector; if no object has the tag, Vehicle
        // becomes null and every later method throws.
        Vehicle = GameObject.FindGameObjectWithTag("Car");

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void MoveForward()
    {
        Vehicle.GetComponent<EVP.VehicleStandardInput>().forwardInput = 1;

    }
    public void MoveReverse()
    {
        // Forward is cleared first, so forward and reverse are not both one at once.
        Vehicle.GetComponent<EVP.VehicleStandardInput>().forwardInput = 0f;

        Vehicle.GetComponent<EVP.VehicleStandardInput>().reverseInput = 1;

    }
    public void HandBrake()
    {
        Vehicle.GetComponent<EVP.VehicleStandardInput>().handbrakeInput = 1f;

    }
    public void LeaveHandBrake()
    {
        Vehicle.GetComponent<EVP.VehicleStandardInput>().handbrakeInput = 0;

    }
    public void StopReverse()
    {
        Vehicle.GetComponent<EVP.VehicleStandardInput>().reverseInput = 0f;
    }

    public void StopForward()
    {
        Vehicle.GetComponent<EVP.VehicleStandardInput>().forwardInput = 0;
    }
}
