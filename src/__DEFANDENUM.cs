/// <summary>
/// The game's shared definitions. EnumPlayMode names the play modes by the values that GV_I[50] holds.
/// </summary>
public class __DEFANDENUM {
	public enum EnumPlayMode {
		//Online rooms through Photon.
		Pmode_MultiPlay = 25
	}
}
