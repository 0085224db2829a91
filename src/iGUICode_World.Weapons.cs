/*
 * Runs the weapon-deal screen. Each click handler stores a category and sub-category in
 * g_n_WeaponDeal_Sel_One and g_n_WeaponDeal_Sel_Two, reads the selected car's stored item for that
 * slot from XML_DB.lis_CarData, and passes the three numbers to WeaponDetail_Display. That method
 * resets the tabs, buttons, labels and images, then chooses between the single button126 and the
 * two priced purchase buttons. It also shows or hides the slot images image234 and image235 and
 * fills the text and pictures for the category. Launcher data goes through
 * Show_WD_Missile_Detail_Info, which also sets which rocket sub-category buttons are passive from
 * flags in the launcher's content string.
 */
using iGUI;
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour {

	// *****************************************************************************
	// ********** Method Of The Weapon Deal **************************************** 
	// *****************************************************************************
	private void WeaponDetail_Display(int _Top, int _Child, int _Seq)
	{
		// title
		button113.style.normal.background = button113.style.onNormal.background;
		button114.style.normal.background = button114.style.onNormal.background;
		button115.style.normal.background = button115.style.onNormal.background;
		button116.style.normal.background = button116.style.onNormal.background;		
		button117.style.normal.background = button117.style.onNormal.background;		

		
		// weapon control button
		button118.setEnabled(false); 
		button119.setEnabled(false); 
		button120.setEnabled(false); 
		button121.setEnabled(false); 
		button122.setEnabled(false);
		button123.setEnabled(false); 
		button124.setEnabled(false); 
		button125.setEnabled(false);
		
		// button
		button126.setEnabled(false);
		button127.setEnabled(false);
		button128.setEnabled(false);
		
		label155.setEnabled(false);
		label156.setEnabled(false);
		label157.setEnabled(false);
		
		image236.setEnabled(false);
		image237.setEnabled(false);
		image238.setEnabled(false);
		image239.setEnabled(false);
		
		// Taken with the block above, image236, image237 and label155 end enabled and image238,
		// image239 and label156 end disabled; only the _Top 1 and _Top 2 branches below turn the
		// second set back on.
		image236.setEnabled(true);
		image237.setEnabled(true);
		label155.setEnabled(true);
		
		image238.setEnabled(false);
		image239.setEnabled(false);
		label156.setEnabled(false);
		
		// Both slot images start visible and are hidden further down only when _Seq is at the
		// first or last position of the list.
		image234.setEnabled(true);
		image235.setEnabled(true);
		
		// button
		button126.setEnabled(false);
		button127.setEnabled(false);
		button128.setEnabled(false);
		label157.setEnabled(false);
		
		// If XML_DB.WeaponDetail_Buy_Check returns true for the selected car, or _Seq is 0
		// whatever that check says, the purchase buttons stay hidden and only button126 can
		// appear; otherwise the else branch shows the two prices.
		if (XML_DB.WeaponDetail_Buy_Check((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _Top, _Child, _Seq) || _Seq == 0)
		{
			if (_Top == 0)
			{
				// button126 is enabled only when _Seq differs from the value already stored in the
				// car's matching field, so the stored item never offers it again.
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher)
					button126.setEnabled(true);
			}
			else if (_Top == 1)
			{
				// _Child picks which of the six rocket fields is compared, so at most one of these
				// tests can enable button126; a _Child outside 0 to 5 leaves it disabled.
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground &&
					_Child == 0)
					button126.setEnabled(true);
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky &&
					_Child == 1)
					button126.setEnabled(true);
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground &&
					_Child == 2)
					button126.setEnabled(true);
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky &&
					_Child == 3)
					button126.setEnabled(true);
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground &&
					_Child == 4)
					button126.setEnabled(true);
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky &&
					_Child == 5)
					button126.setEnabled(true);
			}
			else if (_Top == 2)
			{
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun)
					button126.setEnabled(true);
			}
			else if (_Top == 3)
			{
				if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine)
					button126.setEnabled(true);
			}
		}
		// 구매가능
		else
		{
			int n_price = XML_DB.Get_WeaponDetail_Price(_Top, _Child, _Seq);
			
			// Both purchase buttons start passive and become active only when the balance checks
			// below pass.
			button127.passive = true;	
			button128.passive = true;	
			
			button127.setEnabled(true);
			button128.setEnabled(true);
			label157.setEnabled(true);	
			
			// The "c0" format prints the price as currency with no decimals in the current
			// culture.
			button127.label.text = XML_Get_ITEM_Text("button127", 0) + "\n( " + n_price.ToString("c0") + " )";
			// The half price uses integer division, so a price of 1501 shows 750; the second
			// figure is 5 * _Seq, e.g. 15 for _Seq 3.
			button128.label.text = XML_Get_ITEM_Text("button128", 0) + "\n( " + (n_price/2).ToString("c0") + "  &  ADc: " + (5*_Seq).ToString() + " )";
			
			// Full price needs Money_Now to be at least n_price, so an exact balance is enough.
			if ((int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= n_price)
				button127.passive = false;	

			// The half-price option needs both balances at once: g_lis_GV_I[(int)GV_I.Money_Now] against half the
			// price and g_lis_GV_I[(int)eGV_I.Monster_Crush] against 5 * _Seq.
			if ((int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= (n_price/2) && 
				(int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue >= (5*_Seq))
				button128.passive = false;	
		}
		
		// Slot 설정
		if (_Seq == 0)
			image234.setEnabled(false);
		
		// With n_size 4, _Seq 3 gives 3 + 1 >= 4 and hides image235; _Seq 0 hid image234 above, so
		// both hide when the list holds a single item.
		int n_size = XML_DB.Get_WeaponDetail_Item_Size(_Top, _Child);
		if ((_Seq + 1) >= n_size)
			image235.setEnabled(false);
		
		// Each branch marks its tab by copying onHover into normal, undoing the onNormal copy done
		// at the top of the method.
		if (_Top == 0)
		{
			button113.style.normal.background = button113.style.onHover.background;

			Show_WD_Missile_Detail_Info(_Top, _Child, _Seq);
		}
		else if (_Top == 1)
		{
			button114.style.normal.background = button114.style.onHover.background;
			
			// weapon control button
			button118.setEnabled(true);
			// The six rocket sub-category buttons appear only on the rocket tab;
			// Show_WD_Missile_Detail_Info decides which of them are passive.
			button119.setEnabled(true);
			button120.setEnabled(true);
			button121.setEnabled(true);
			button122.setEnabled(true);
			button123.setEnabled(true);
			
			button118.style.normal.background = button118.style.onNormal.background;
			button119.style.normal.background = button119.style.onNormal.background;
			button120.style.normal.background = button120.style.onNormal.background;
			button121.style.normal.background = button121.style.onNormal.background;
			button122.style.normal.background = button122.style.onNormal.background;
			button123.style.normal.background = button123.style.onNormal.background;				
			
			// A _Child outside 0 to 5 leaves none of the six buttons highlighted.
			switch (_Child)
			{
				case 0:
					button118.style.normal.background = button118.style.onHover.background;
					break;
				case 1:
					button119.style.normal.background = button119.style.onHover.background;
					break;
				case 2:
					button120.style.normal.background = button120.style.onHover.background;
					break;
				case 3:
					button121.style.normal.background = button121.style.onHover.background;
					break;
				case 4:
					button122.style.normal.background = button122.style.onHover.background;
					break;
				case 5:
					button123.style.normal.background = button123.style.onHover.background;
					break;
			}			
			
			image238.setEnabled(true);
			image239.setEnabled(true);
			label156.setEnabled(true);
			// On the rocket tab, label155 and image237 describe the launcher stored for the car,
			// and that call also sets the passive state of buttons 118 to 123; label156 and
			// image239 then describe the chosen rocket.
			Show_WD_Missile_Detail_Info(0, 0, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher);
			
			var 	str_content = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n" +
				                 XML_Get_ITEM_Text("label155", 1) + "\n";
			
			string strText = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			char[] seps = {'_'};
			// The content is split on '_' and needs at least three parts, e.g. "a_b_c" adds three
			// lines headed by texts 10, 11 and 12; with fewer parts those lines are left out.
			string[] words = strText.Split(seps);
			string strTemp;
			
			if (words.Length >= 3)
			{
				strTemp = words[0];
				str_content += XML_Get_ITEM_Text("label155", 10) + "  " + strTemp + "\n";
				strTemp = words[1];
				str_content += XML_Get_ITEM_Text("label155", 11) + "  " + strTemp + "\n";
				strTemp = words[2];
				str_content += XML_Get_ITEM_Text("label155", 12) + "  " + strTemp + "\n";
			}
			
			str_content += "=================================\n";	
			str_content +=  XML_Get_ITEM_Text("label155", 13) + "\n";		
			// The closing text id depends on the sub-category, e.g. _Child 2 reads text 112.
			str_content +=        XML_Get_ITEM_Text("label155", 110 + _Child) + "\n";					  	   	
			
			label156.label.text = str_content;
			
			// For _Top 1, _Child 2, _Seq 3 this loads "weap/weap_1_2_3"; if the loaded asset is
			// not a Texture, the as cast stores null.
			string str_image = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			image239.image = Resources.Load("weap/" + str_image) as Texture;			
		}
		else if (_Top == 2)
		{
			button115.style.normal.background = button115.style.onHover.background;
			
			var 	str_content = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n" +
				                 XML_Get_ITEM_Text("label155", 1) + "\n";
			
			string strText = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			char[] seps = {'_'};
			string[] words = strText.Split(seps);
			string strTemp;
			// Gun content needs six '_' parts: parts 0 to 2 are flags where "1" adds texts 2, 3
			// and 4 to label155, and parts 3 to 5 fill label156, e.g. "1_0_1_x_y_z" adds texts 2
			// and 4.
			if (words.Length >= 6)
			{
				strTemp = words[0];
				if (strTemp == "1")
					str_content += XML_Get_ITEM_Text("label155", 2) + "\n";
				strTemp = words[1];
				if (strTemp == "1")
					str_content += XML_Get_ITEM_Text("label155", 3) + "\n";
				strTemp = words[2];
				if (strTemp == "1")
					str_content += XML_Get_ITEM_Text("label155", 4) + "\n";
			}
			
			str_content += "=================================\n";	
			str_content +=  XML_Get_ITEM_Text("label155", 13) + "\n";			
			str_content +=        XML_Get_ITEM_Text("label155", 120) + "\n";					  	   	
			
			label155.label.text = str_content;
			
			string str_image = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			image237.image = Resources.Load("weap/" + str_image) as Texture;
			
			// str_content is reused from here on for the second panel, label156.
			str_content = XML_Get_ITEM_Text("label155", 1) + "\n";			
			if (words.Length >= 6)
			{
				strTemp = words[3];
				str_content += XML_Get_ITEM_Text("label155", 10) + "  " + strTemp + "\n";
				strTemp = words[4];
				str_content += XML_Get_ITEM_Text("label155", 11) + "  " + strTemp + "\n";
				strTemp = words[5];
				str_content += XML_Get_ITEM_Text("label155", 12) + "  " + strTemp + "\n";
			}
			
			label156.label.text = str_content;
			
			// The second panel loads a picture whose name ends in "_B".
			str_image = "weap_" + _Top + "_" + _Child + "_" + _Seq + "_B";
			image239.image = Resources.Load("weap/" + str_image) as Texture;			
			
			image238.setEnabled(true);
			image239.setEnabled(true);
			label156.setEnabled(true);
		}
		else if (_Top == 3)
		{
			// _Top 3 highlights button117; no branch here highlights button116.
			button117.style.normal.background = button117.style.onHover.background;
			
			image236.setEnabled(true);
			image237.setEnabled(true);
			label155.setEnabled(true);
			
			image238.setEnabled(false);
			image239.setEnabled(false);
			label156.setEnabled(false);
			
			var 	str_content = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n" +
				                 XML_Get_ITEM_Text("label155", 1) + "\n";
			
			// Mine content is not split; the whole string shows as a single value after text 12.
			string strTemp = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			str_content += XML_Get_ITEM_Text("label155", 12) + "  " + strTemp + "\n";
			str_content += "=================================\n";	
			str_content +=  XML_Get_ITEM_Text("label155", 13) + "\n";		
			str_content +=        XML_Get_ITEM_Text("label155", 130) + "\n";					  	   	
			
			label155.label.text = str_content;
			
			string str_image = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			image237.image = Resources.Load("weap/" + str_image) as Texture;
		}
	}
	
	/// <summary>
	/// Fills label155 and image237 for one launcher entry. Its content must split on '_' into at
	/// least four parts. A "1" in part 0 or 1 activates buttons 118 and 120, part 2 activates 119
	/// and 121, and part 3 activates 122 and 123. For example, "1_0_0_1" leaves only 119 and 121
	/// passive.
	/// </summary>
	private void Show_WD_Missile_Detail_Info(int _Top, int _Child, int _Seq)
	{

		var 	str_content = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n" +
			                 XML_Get_ITEM_Text("label155", 1) + "\n";
		
		string strText = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
		char[] seps = {'_'};
		string[] words = strText.Split(seps);
		string strTemp;
		// All six start passive, so content with fewer than four parts leaves every rocket
		// sub-category button passive.
		button118.passive = true;
		button119.passive = true;
		button120.passive = true;
		button121.passive = true;
		button122.passive = true;
		button123.passive = true;				
		if (words.Length >= 4)
		{
			strTemp = words[0];
			if (strTemp == "1")
			{
				str_content += XML_Get_ITEM_Text("label155", 2) + "\n";
				button118.passive = false;
				button120.passive = false;				
			}
			strTemp = words[1];
			if (strTemp == "1")
			{
				str_content += XML_Get_ITEM_Text("label155", 3) + "\n";
				button118.passive = false;
				button120.passive = false;
			}				
			strTemp = words[2];
			if (strTemp == "1")
			{
				str_content += XML_Get_ITEM_Text("label155", 4) + "\n";
				button119.passive = false;
				button121.passive = false;				
			}
			strTemp = words[3];
			if (strTemp == "1")
			{
				str_content += XML_Get_ITEM_Text("label155", 5) + "\n";
				button122.passive = false;
				button123.passive = false;				
			}
		}
		
		str_content += "=================================\n";	
		str_content +=  XML_Get_ITEM_Text("label155", 13) + "\n";		
		// Launcher entries close with text 100, matching the 110 + _Child and 120 ids used in
		// WeaponDetail_Display.
		str_content +=        XML_Get_ITEM_Text("label155", 100) + "\n";					  	   	
		
		label155.label.text = str_content;
		
		string str_image = "weap_" + _Top + "_" + _Child + "_" + _Seq;
		image237.image = Resources.Load("weap/" + str_image) as Texture;
	}

	/// <summary>
	/// Opens the weapon screen: container36 is shown in place of containers 33 and 35, and the car
	/// skin is reapplied only when the car's nColor is not -1.
	/// </summary>
	public void button99_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		CarDetail_Display_Update(7);
		CarDetail_Sel_Reset();
		
		container33.setEnabled(false);		
		container35.setEnabled(false);			
		container36.setEnabled(true);	
		
		if (XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != -1)
			Change_Car_Skin(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor);
		
		// Both calls use _Top 0, and each resets the panel before filling it, so the second call
		// with the stored launcher decides what stays on screen.
		WeaponDetail_Display(0, 0, 0);
		
		// These fields keep the current category pair for use outside the display method.
		g_n_WeaponDeal_Sel_One = 0; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}
	
	/// <summary>
	/// Tab handlers 113, 114, 115 and 117 each open their category at the item stored in the car's
	/// matching field; the rocket tab opens sub-category 0.
	/// </summary>
	public void button113_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 0; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button114_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button115_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 2; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	/// <summary>
	/// This tab only plays the sound and leaves the display unchanged.
	/// </summary>
	public void button116_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
	}	
	
	public void button117_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 3; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	/// <summary>
	/// Buttons 118 to 123 pick rocket sub-categories 0 to 5, each starting at its own stored field;
	/// this one matches what button114 does.
	/// </summary>
	public void button118_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 0;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button119_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 1;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button120_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 2;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button121_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 3;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button122_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 4;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}	
	
	public void button123_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		// This first call is replaced by the one at the end, which redraws sub-category 5 at the
		// stored item.
		WeaponDetail_Display(1, 5, 0);
		
		g_n_WeaponDeal_Sel_One = 1; g_n_WeaponDeal_Sel_Two = 5;
		
		var 	n_one = g_n_WeaponDeal_Sel_One;
		var 	n_two = g_n_WeaponDeal_Sel_Two;
		var 	n_seq = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky;
		
		WeaponDetail_Display(n_one, n_two, n_seq);
	}		
}
