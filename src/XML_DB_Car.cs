/*
 * Builds the car and item tables from bundled XML and converts them to and from a flat '#'-joined
 * text form stored through ES2. The XML loaders fill the shared static lists g_lis_Car and
 * g_lis_Item, which Start uses to size lis_CarData. Each *_XML_2_ES2 method writes a list as one
 * string, and the matching *_ES2_LOAD method reads such a string back from the resources location
 * at a fixed number of fields per record.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class XML_DB : MonoBehaviour 
{

	/// <summary>
	/// Needs at least one car in g_lis_Car, since the first record is read before the loop.
	/// </summary>
	private void CAR_XML_2_ES2()
	{
		
		// Each car takes 17 '#'-separated fields in this order. No field value may contain '#',
		// because the reader splits on that character.
		string szRet = g_lis_Car[0].CarID+"#"
		+g_lis_Car[0].Price+"#"
		+g_lis_Car[0].nColor+"#"
		+g_lis_Car[0].strColor_P+"#"
		+g_lis_Car[0].Speed+"#"
		+g_lis_Car[0].Acc+"#"
		+g_lis_Car[0].Control+"#"
		+g_lis_Car[0].fHeadPoint.ToString(System.Globalization.CultureInfo.InvariantCulture)+"#"
		+g_lis_Car[0].PreFabName+"#"
		+g_lis_Car[0].nam_eng+"#"
		+g_lis_Car[0].nam_big5+"#"
		+g_lis_Car[0].nam_gb+"#"
		+g_lis_Car[0].PriceT0+"#"
		+g_lis_Car[0].PriceT1+"#"
		+g_lis_Car[0].Price_IOS+"#"
		+g_lis_Car[0].Price_PLAY+"#"
		+g_lis_Car[0].nArmor;
		
	    // Later cars are prefixed with '#' rather than followed by it, so the string has no
	    // trailing separator. For example, two cars give 34 fields joined by 33 separators.
	    for(int i = 1 ; i < g_lis_Car.Count; i++)
		{

			
			szRet  +="#"
			+g_lis_Car[i].CarID+"#"
			+g_lis_Car[i].Price+"#"
			+g_lis_Car[i].nColor+"#"
			+g_lis_Car[i].strColor_P+"#"
			+g_lis_Car[i].Speed+"#"
			+g_lis_Car[i].Acc+"#"
			+g_lis_Car[i].Control+"#"
			+g_lis_Car[i].fHeadPoint.ToString(System.Globalization.CultureInfo.InvariantCulture)+"#"
			+g_lis_Car[i].PreFabName+"#"
			+g_lis_Car[i].nam_eng+"#"
			+g_lis_Car[i].nam_big5+"#"
			+g_lis_Car[i].nam_gb+"#"
			+g_lis_Car[i].PriceT0+"#"
			+g_lis_Car[i].PriceT1+"#"
			+g_lis_Car[i].Price_IOS+"#"
			+g_lis_Car[i].Price_PLAY+"#"
			+g_lis_Car[i].nArmor;
		}
		
	    ES2.Save(szRet,"GBase_0.bytes?tag=ALL");
	    

	}//---
	
	private void CAR_ES2_LOAD()
	{
		g_lis_Car.Clear();
		// The savelocation=resources part of the path reads the copy bundled with the build rather
		// than one saved on the device.
		string strTemp = ES2.Load<string>("GBase_0.bytes?tag=ALL&savelocation=resources");
		string[] arr_str = strTemp.Split('#');
		int nLen = arr_str.Length;
			// The record count is capped at 9, so any cars after the ninth are dropped.
			int nLoad = nLen/16;
			if(nLoad > 9)
				nLoad = 9;//Define max.

			print("total  "+nLoad);
			for(int i = 0 ; i < nLoad ; i ++)
			{
				clsCars dCar = new clsCars();
				// Car i starts at field 17*i; for example, the third car (i = 2) reads fields 34
				// to 50. int.Parse throws if a numeric field holds text.
				dCar.CarID   = int.Parse(arr_str[0+(17*i)]);
				dCar.Price   = int.Parse(arr_str[1+(17*i)]);
				dCar.nColor = int.Parse(arr_str[2+(17*i)]);
				dCar.strColor_P = arr_str[3+(17*i)];
				dCar.Speed   = int.Parse(arr_str[4+(17*i)]);			
				dCar.Acc = int.Parse(arr_str[5+(17*i)]);
				dCar.Control = int.Parse(arr_str[6+(17*i)]);
				// fHeadPoint is written and parsed with the invariant culture, so the bundled file reads
				// the same on any device.
				dCar.fHeadPoint   = float.Parse(arr_str[7+(17*i)], System.Globalization.CultureInfo.InvariantCulture);
				dCar.PreFabName = arr_str[8+(17*i)];				
				dCar.nam_eng = arr_str[9+(17*i)];
				dCar.nam_big5 = arr_str[10+(17*i)];
				dCar.nam_gb = arr_str[11+(17*i)];
				dCar.PriceT0 = arr_str[12+(17*i)];
				dCar.PriceT1 = arr_str[13+(17*i)];
				dCar.Price_IOS = arr_str[14+(17*i)];
				dCar.Price_PLAY = arr_str[15+(17*i)];	
				dCar.nArmor   = int.Parse(arr_str[16+(17*i)]);
				
				g_lis_Car.Add(dCar);	
								
								
										
			}

	}//--
	
	private void XML_LOAD_Car_T2()
	{
		// Clearing first means a second call replaces the list instead of appending duplicates.
		g_lis_Car.Clear();
		
		// Resources.Load returns null when xml/tlb_cars is not in a Resources folder, and the
		// ToString call below then throws.
		TextAsset ta = (TextAsset)Resources.Load("xml/tlb_cars", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		// The lambda runs once per RECORD element, in document order, so list index i matches the
		// i-th record. Start later uses that index as the nID of lis_CarData.
		stream.List( "RECORD", entryStream =>
		{
			int ID, CarID,Price,Color,Speed,Acc,Control,EnB,Armor;
			float HeadPoint;
			string PreFabName,Color_P;				
		
			string NAME_ENG,NAME_BIG5,NAME_GB;
			string PriceT0,PriceT1,Price_IOS,Price_PLAY;					
			entryStream.Content( "ID", out	    	ID				).
				Content( "NAME_ENG", out    NAME_ENG ).
				Content( "NAME_BIG5", out    NAME_BIG5 ).
				Content( "NAME_GB", out    NAME_GB ).
				Content( "CarID", out    	CarID			).
				Content( "EnB", out    	EnB			).		
				Content( "Price", out    		Price			).	
				Content( "Color", out    		Color	).		
				Content( "Color_P", out    		Color_P	).	
				Content( "Speed", out    		Speed			).
				Content( "Acc", out    		Acc			).	
				Content( "Control", out    	Control		).
				Content( "HeadPoint", out    	HeadPoint		).
				Content( "PreFabName", out    	PreFabName		).
				Content( "PriceT0", out   PriceT0		).
				Content( "PriceT1", out   PriceT1		).
				Content( "Price_IOS", out   Price_IOS		).
				Content( "Price_PLAY", out   Price_PLAY		).
				Content( "Armor", out    	Armor		);					
			
			
			clsCars dCars = new clsCars();

			dCars.CarID        		= CarID;
			dCars.nam_eng        	= NAME_ENG;
			dCars.nam_big5        	= NAME_BIG5;
			dCars.nam_gb        	= NAME_GB;

			dCars.Price    			= Price;
			dCars.Speed    			= Speed;
			dCars.Acc  				= Acc;
			dCars.EnB  				= EnB;
			// EnB_origin keeps the value from the XML so that Reset_EnB can restore EnB after it
			// has been changed at runtime.
			dCars.EnB_origin  		= EnB;
			dCars.Control  			= Control;
			dCars.fHeadPoint 			= HeadPoint;
			dCars.PreFabName		= PreFabName;
			dCars.nColor			= Color;
			dCars.strColor_P		= Color_P;
			dCars.PriceT0    		= PriceT0;
			dCars.PriceT1    		= PriceT1;
			dCars.Price_IOS    		= Price_IOS;
			dCars.Price_PLAY    	= Price_PLAY;
			dCars.nArmor    		= Armor;
			
			g_lis_Car.Add(dCars);					
			
		});						
	}//--
	
	private void ITEM_ES2_LOAD()
	{
		g_lis_Item.Clear();
		string strTemp = ES2.Load<string>("GBase_1.bytes?tag=ALL&savelocation=resources");
		string[] arr_str = strTemp.Split('#');
		
		// Items take 4 fields each, and any fields left over are ignored. For example, 10 fields
		// give 2 items.
		int nLoad = arr_str.Length/4;
		for(int i = 0 ; i < nLoad ; i ++)
		{
			clsItem dItem = new clsItem();
			dItem.ItemID   = int.Parse(arr_str[0+(4*i)]);
			dItem.Name = arr_str[1+(4*i)];
			dItem.Price   = int.Parse(arr_str[2+(4*i)]);			
			dItem.Quantity = int.Parse(arr_str[3+(4*i)]);
				
			g_lis_Item.Add(dItem);				
			
			
							
		}			
	}//--
	private void ITEM_XML_2_ES2()
	{
		// Uses the same join pattern as the car writer: 4 fields per item and no trailing '#'.
		// Needs at least one item.
		string szRet = g_lis_Item[0].ItemID+"#"
		+g_lis_Item[0].Name+"#"
		+g_lis_Item[0].Price+"#"
		+g_lis_Item[0].Quantity;
		
	    for(int i = 1 ; i < g_lis_Item.Count; i++)
		{
			szRet  +="#"+
			g_lis_Item[i].ItemID+"#"+
			g_lis_Item[i].Name+"#"+
			g_lis_Item[i].Price+"#"+
			g_lis_Item[i].Quantity;
		}
		
	    ES2.Save(szRet,"GBase_1.bytes?tag=ALL");
	}//--
	
	private void XML_LOAD_Item_T2()
	{
		// Start calls this right after the car table is loaded. Clearing first keeps repeat calls
		// from stacking entries.
		g_lis_Item.Clear();
		
		TextAsset ta = (TextAsset)Resources.Load("xml/tlb_items", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		stream.List( "RECORD", entryStream =>
		{
			int	ID, ItemID,Price,Quantity;					
			string Name;				
			entryStream.Content( "ID", out    	ID		).
				Content( "ItemID", out    	ItemID		).
				Content( "Name", out    	Name	).			
				Content( "Price", out    	Price		).
				Content( "Quantity", out    	Quantity		);			
			
			clsItem dItem = new clsItem();

			dItem.ItemID        	= ItemID;
			dItem.Name     			= Name;
			dItem.Price    			= Price;			
			dItem.Quantity			= Quantity;		
			g_lis_Item.Add(dItem);					
			
		});						
	}//--
	
	
	
}//
