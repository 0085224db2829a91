/*
 * Runs the weapon-shop detail panel of the world screen, plus a few other world-screen handlers.
 * The shared state is the open category (g_n_WeaponDeal_Sel_One and g_n_WeaponDeal_Sel_Two) and
 * the selected car (XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car]). Arrow clicks move a per-car nWD_Sel_
 * index within that category. Select copies that index into the matching nWD_L_ field for free,
 * while Buy first charges through WeaponDetail_Buy_inner and copies only on success. Each of these
 * paths calls GV_Save and WeaponDetail_Display last. The remaining handlers open shop detail
 * pages, react to the track and car sliders, relabel coin buttons and start a cloud backup.
 */
using UnityEngine; 

public partial class iGUICode_World : MonoBehaviour {
   
  /// <summary>
  /// Moves the browsed item index for the open category one step. Any _Dir below 0 steps back and
  /// anything else steps forward. The index is clamped to 0.._Max_Size-1 instead of wrapping. It is
  /// stored per car, indexed by g_lis_GV_I[(int)eGV_I.Sel_Car], so each car keeps its own browse position.
  /// </summary>
  private void WeaponDetail_Select_Arrow(int _Dir)
  {
    // The category is read into locals once, so every branch below works on the same pair even if
    // the fields change later.
    int _id_first = g_n_WeaponDeal_Sel_One;
    int _id_second = g_n_WeaponDeal_Sel_Two;
    int _Max_Size = 0;
    int _Sel_Value = 0;
    // The size is looked up with both ids before branching, so _id_second is passed even for
    // categories that ignore it. The clamp below keeps the index in 0.._Max_Size-1; for example,
    // with a size of 4 and index 3, a forward step gives 4, which is set back to 3.
    _Max_Size = XML_DB.Get_WeaponDetail_Item_Size(_id_first, _id_second);
    // Category 0 maps to nWD_Sel_Launcher, 1 to the six rocket fields chosen by _id_second (0 to
    // 5), 2 to nWD_Sel_Gun and 3 to nWD_Sel_Mine. Any other value changes nothing and leaves
    // _Sel_Value at 0 for the display call.
    if (_id_first == 0)
    {
      if (_Dir < 0)
      {
        // The field is decremented in place first and then raised back to 0 if it went negative,
        // so a back step at index 0 stays at 0.
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher--;
        if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher = 0;
      }
      else
      {
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher++;
        // The comparison is >= _Max_Size because the last valid index is _Max_Size-1.
        if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher = _Max_Size - 1;
      }
      _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher;
      // Only categories 0 and 2 notify the car model of the new index; the rocket and mine
      // branches only refresh the panel.
      this.Change_Car_MLauncher(_Sel_Value);
    }
    else if (_id_first == 1)
    {
      // Each _id_second value from 0 to 5 has its own field, so each rocket subtype keeps its own
      // browse position. An _id_second outside 0 to 5 changes nothing and displays index 0.
      if (_id_second == 0)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground;
      }
      else if (_id_second == 1)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky;
      }
      else if (_id_second == 2)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground;
      }
      else if (_id_second == 3)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky;
      }
      else if (_id_second == 4)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground;
      }
      else if (_id_second == 5)
      {
        if (_Dir < 0)
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky--;
          if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky = 0;
        }
        else
        {
          XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky++;
          if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky = _Max_Size - 1;
        }
        _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky;
      }
    }
    else if (_id_first == 2)
    {
      if (_Dir < 0)
      {
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun--;
        if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun = 0;
      }
      else
      {
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun++;
        if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun = _Max_Size - 1;
      }
      _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun;
            // The gun model is updated with the clamped index, as the launcher is in category 0.
            this.Change_Car_Gun(_Sel_Value);
    }
    else if (_id_first == 3)
    {
      // Mines use the same step-and-clamp as the other categories, but no model change is called.
      if (_Dir < 0)
      {
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine--;
        if (XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine < 0) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine = 0;
      }
      else
      {
        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine++;
        if ((XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine) >= _Max_Size) XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine = _Max_Size - 1;
      }
      _Sel_Value = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine;
    } 
    // The panel is redrawn from the fields, not the locals, with the index after clamping.
    WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, _Sel_Value);
  }
 
  /// <summary>
  /// Back-arrow image: plays sound effect 0, then steps the browse index by -1.
  /// </summary>
  public void image234_Click(iGUI.iGUIImage caller)
  {
            XML_DB.SndEffect_Play(0);

      WeaponDetail_Select_Arrow( -1);
  }
 
  /// <summary>
  /// Forward-arrow image: plays sound effect 0, then steps the browse index by +1.
  /// </summary>
  public void image235_Click(iGUI.iGUIImage caller)
  {
            XML_DB.SndEffect_Play(0);

      WeaponDetail_Select_Arrow( 1);
  }
  
	/// <summary>
	/// Returns true only after deducting the cost and saving. _type 0 charges the full price _P.
	/// _type 1 charges _P/2 (integer division) plus 5*_Seq from the Monster_Crush counter. Any
	/// other _type, or too little of either amount, returns false and changes nothing.
	/// </summary>
	private bool WeaponDetail_Buy_inner(int _type, int _P, int _Seq)
	{
		// The check uses >=, so a balance exactly equal to the price is enough and leaves 0.
		if (_type == 0 && XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= _P)
		{
			XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue -= _P;
			XML_DB.GV_Save();
			Update_Label_money_now();	
			return true;		
		}		
		else if (_type == 1 && XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= (_P/2) && XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue >= (5*_Seq))
		{
			// Example: _P 151 and _Seq 3 need at least 75 money and 15 Monster_Crush, and deduct
			// exactly those. _Seq 0 needs no Monster_Crush at all, because 5*0 is 0.
			XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue -= (_P/2);
			XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue -= (5*_Seq);			
			XML_DB.GV_Save();
			Update_Label_money_now();
			return true;			
		}
		// Nothing is saved or relabelled on failure; the caller still redraws the panel.
		return false;
	}
	
  /// <summary>
  /// Buys the item at the current browse index of the open category for the selected car. _type is
  /// passed to WeaponDetail_Buy_inner to choose the payment mode. The browse index doubles as the
  /// _Seq that scales the Monster_Crush cost.
  /// </summary>
  private void WeaponDetail_Buy(int _type)
  {
		int _id_first = g_n_WeaponDeal_Sel_One;
		int _id_second = g_n_WeaponDeal_Sel_Two;
		// _sel_id ends up as the browsed index whether or not the purchase succeeds, so the panel
		// always shows the item that was just tried.
		int _sel_id = 0;
			int _P;
		
		if (_id_first == 0)
		{
			// The price is looked up with the browsed index before any charge. On success, the
			// index is copied into nWD_L_Launcher and reported through WeaponDetail_Buy_In.
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher;
			_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher);
			// The same browsed index is used as the price key and as _Seq, so later entries in the
			// list need more Monster_Crush in payment mode 1.
			if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher))
			{
				// This assignment happens only after WeaponDetail_Buy_inner has deducted the cost,
				// so a failed charge leaves the nWD_L_ value unchanged.
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
			}			
		}
		else if (_id_first == 1)
		{
			// The six rocket subtypes repeat the launcher pattern, each with its own nWD_Sel_ and
			// nWD_L_ pair, and pass _id_second through to the price lookup and to
			// WeaponDetail_Buy_In.
			if (_id_second == 0)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}
			else if (_id_second == 1)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}
			else if (_id_second == 2)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}
			else if (_id_second == 3)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}
			else if (_id_second == 4)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}				
			else if (_id_second == 5)
			{
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky;
				_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky);
				if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky;
					_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
				}			
			}				
		}
		else if (_id_first == 2)
		{
			// Guns follow the same price, charge, copy and report sequence as the launcher.
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun;
			_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun);
			if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun))
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
			}			
		}
		else if (_id_first == 3)
		{
			// Mines follow the same sequence. An _id_first outside 0 to 3 matches no branch, so
			// nothing is charged and _sel_id stays 0.
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine;
			_P = XML_DB.Get_WeaponDetail_Price(_id_first, _id_second, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine);
			if (WeaponDetail_Buy_inner(_type, _P, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine))
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _id_first, _id_second, _sel_id);
			}			
		}
	
   
    // This save runs on every path, including a failed or unmatched purchase, and after any nWD_L_
    // field has been written.
    XML_DB.GV_Save();	
	
    // The panel is redrawn with _sel_id; after a successful buy this equals the copied nWD_L_
    // value.
    WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, _sel_id);
    }

  /// <summary>
  /// Select button: plays sound effect 0, then copies the browsed index into the matching nWD_L_
  /// field without any charge.
  /// </summary>
  public void button126_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      WeaponDetail_Select();
  }
 
  /// <summary>
  /// Buy button for payment mode 0, which is full price in money only.
  /// </summary>
  public void button127_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      WeaponDetail_Buy(0);
  }
 
  /// <summary>
  /// Buy button for payment mode 1, which is half price plus Monster_Crush.
  /// </summary>
  public void button128_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      WeaponDetail_Buy(1);
  }
  
/// <summary>
/// Same category mapping as WeaponDetail_Buy, minus the price lookup and the WeaponDetail_Buy_In
/// call. It writes nWD_L_ directly from nWD_Sel_ for the selected car.
/// </summary>
private void WeaponDetail_Select()
  {
		int _id_first = g_n_WeaponDeal_Sel_One;
		int _id_second = g_n_WeaponDeal_Sel_Two;
		int _sel_id = 0;
		
		// Category 0 copies the launcher index. For example, a browse index of 2 sets
		// nWD_L_Launcher to 2, and 2 is displayed.
		if (_id_first == 0)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Launcher;
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher;
		}
		else if (_id_first == 1)
		{
			if (_id_second == 0)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Ground;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground;
			}
			else if (_id_second == 1)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_SRKM_Sky;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky;
			}
			else if (_id_second == 2)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Ground;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground;
			}
			else if (_id_second == 3)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_LRKM_Sky;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky;
			}
			else if (_id_second == 4)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Ground;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground;
			}				
			else if (_id_second == 5)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Rocket_AntiM_Sky;
				_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky;
			}				
		}
		else if (_id_first == 2)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Gun;
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun;
		}
		else if (_id_first == 3)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_Sel_Mine;
			_sel_id = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine;
		}		
   
   
    // The save is unconditional, as in WeaponDetail_Buy; an unmatched category saves with no field
    // changed and displays index 0.
    XML_DB.GV_Save();	
	
    // The panel is redrawn from the nWD_L_ value just written.
    WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, _sel_id);
    }

  /// <summary>
  /// Each of the five buttons from here down plays sound effect 0, enables container10 and opens
  /// setup_shop_item_detail_show with a fixed argument from 4 to 8, one per button.
  /// </summary>
  public void button129_ClickUp(iGUI.iGUIButton caller)
  {
      XML_DB.SndEffect_Play(0);
      container10.setEnabled( true);
      this.setup_shop_item_detail_show(4);
  }
 
  public void button130_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      container10.setEnabled( true);
      this.setup_shop_item_detail_show(5);
  }
 
  public void button131_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      container10.setEnabled( true);
      this.setup_shop_item_detail_show(6);
  }
 
  public void button132_ClickUp(iGUI.iGUIButton caller)
  {		
            XML_DB.SndEffect_Play(0);

      container10.setEnabled( true);
      this.setup_shop_item_detail_show(7);
  }
 
  public void button133_ClickUp(iGUI.iGUIButton caller)
  {
            XML_DB.SndEffect_Play(0);

      container10.setEnabled( true);
      this.setup_shop_item_detail_show(8);
  }
  
	/// <summary>
	/// Applies the track slider's new position and then runs two Scene_Action calls that share the
	/// first key.
	/// </summary>
	public void intHorizontalSlider1_DragEnd(iGUI.iGUIIntHorizontalSlider caller) 
	{			
		// Sel_Track_Slider runs before the scene actions, so the actions see the updated track
		// state.
		Sel_Track_Slider();
		
		// Both calls pass g_lis_BaseValue_S[79] first, and then [80] and [81] as the second
		// argument, in that order.
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
	}	

	/// <summary>
	/// Switches the displayed car to the slider position. The old car must be hidden before
	/// g_lis_GV_I[(int)eGV_I.Sel_Car] is overwritten, because the object name is built from that index.
	/// </summary>
	public void intHorizontalSlider2_DragEnd(iGUI.iGUIIntHorizontalSlider caller) 
	{			
		// Writes a debug line to the Unity console on every drag end.
		print("slider2");
		 
		string _objName = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;	
		Show_Car(_objName, false);

		// All four images are enabled first, so only the ones at a list edge are turned off below,
		// and an image disabled at an earlier edge comes back.
		image142.setEnabled(true);
		image143.setEnabled(true);
		image264.setEnabled(true);
		image265.setEnabled(true);

		// The slider is 1-based and the car index is 0-based; a slider value of 1 selects car 0.
		XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue = intHorizontalSlider2.value-1;
		
		// At car 0, image142 and image264 are disabled. With a single car, both this check and the
		// next one pass, and all four images end up disabled.
		if (XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue <= 0)
		{
			image142.setEnabled(false);
			image264.setEnabled(false);
		}
		// Example: with 5 cars, a slider value of 5 gives index 4, which is Count-1, so image143
		// and image265 are disabled.
		if (XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue >= (XML_DB.lis_CarData.Count-1))
		{
			image143.setEnabled(false);
			image265.setEnabled(false);
		}				
		
		string _objName2 = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;	
		Show_Car(_objName2, true);

        // The new car's name is shown first. sel_car, the two Car_Action calls (keys [79]+[80],
        // then [79]+[81]), the detail display and the skin init then run for the new Sel_Car
        // index.
        sel_car();
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue , XML_DB.g_lis_BaseValue_S[80].sValue );
	    Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue , XML_DB.g_lis_BaseValue_S[81].sValue );	
	    CarDetail_Display_FULL();
        Car_Skin_Init();
	}
	
  /// <summary>
  /// Sets the text of the five coin buttons and label118 from one text id. The id is 4 when
  /// XML_DB.g_n_PlatformID is 4 and 0 otherwise.
  /// </summary>
  private void AddCoins_Label_Update()
  {
      int _text_id = 0;
      // Any platform id other than 4 keeps text id 0.
      if (XML_DB.g_n_PlatformID == 4)
      {
          _text_id = 4;
      }
  
      // Each control is looked up under its own name with the shared text id, so adding a button
      // here also needs its own text entry.
      button35.label.text = XML_Get_ITEM_Text("button35", _text_id);   
      button36.label.text = XML_Get_ITEM_Text("button36", _text_id);   
      button37.label.text = XML_Get_ITEM_Text("button37", _text_id);   
      button38.label.text = XML_Get_ITEM_Text("button38", _text_id);   
      button39.label.text = XML_Get_ITEM_Text("button39", _text_id);   

      label118.label.text = XML_Get_ITEM_Text("label118", _text_id);   
  }

	
	
  /// <summary>
  /// Starts a cloud backup when the network and the user ID allow it. Progress is shown through
  /// label217 using text ids 7, 0 and 1.
  /// </summary>
  public void button140_ClickUp(iGUI.iGUIButton caller)
  {
      XML_DB.SndEffect_Play(0);
      // With no network, the handler shows text 7 and stops before touching the user data or the
      // button.
      if (Application.internetReachability == NetworkReachability.NotReachable)
      {
          label217.label.text = XML_Get_ITEM_Text("label217", 7);
          return;
      }
      // Text 0 is shown before the user data loads. If the ID check fails, the handler returns
      // with text 0 still shown and button140 still enabled.
      label217.label.text = XML_Get_ITEM_Text("label217", 0);
      cdo_fb_work.Act_LoadUserData();
      // Act_LoadUserData must run before Act_Check_Valid_ID, which checks the data it has just
      // loaded.
      if (!cdo_fb_work.Act_Check_Valid_ID()) return;
      // Unity's StartCoroutine runs Cloud_Backup up to its first yield before returning, so the
      // lines below run after that first part.
      StartCoroutine(Cloud_Backup());
      // Disabling button140 after the coroutine starts, and setting label217 to text 1, happen
      // only on this successful path.
      button140.setEnabled(false);
      label217.label.text = XML_Get_ITEM_Text("label217", 1);
  }
 
 
}
