// Stand-in for the vehicle-controller asset's settings: only the two steering flags that the
// scripts set. No vehicle is driven here.
public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
