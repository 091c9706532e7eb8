/// <summary>
/// Holds one process-wide switch that starts true and can be changed by any code in the assembly.
/// </summary>
internal class RuntimeFlags
{
	public static bool Enabled = true;
}
