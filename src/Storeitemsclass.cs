/*
 * Holds fixed identifier strings as static fields, so other code can read them without creating an
 * instance.
 */
using UnityEngine;

public class Storeitemsclass {
	public static string DoubleCoinId = "EcDDouble";
	public static string HezarId = "EcD1000";
	public static string SeHezarId = "EcD3000";
	public static string DahHezarId = "EcD10000";
	public static string BistOPanjHezarId = "EcD25000";
	public static string PanjahHezarId = "EcD50000";
	public static string SadHezarId = "EcD100000";

}
