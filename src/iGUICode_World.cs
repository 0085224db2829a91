/*
 * Holds the state of a Unity MonoBehaviour that drives an iGUI interface: public references to
 * integer sliders, images, labels, buttons, containers, text fields, scroll views, progress bars,
 * a drop-down list and a root, followed by counters, flags, strings, timers, fixed-size widget
 * arrays and lists. Every widget reference carries HideInInspector, and two of them, container6
 * and root1, are static, so the whole class shares them instead of each component owning its own.
 * Many of the plain state fields have no initializer and start at the C# defaults of 0, 0.0f,
 * false or null. A handful of public flags and ids are left visible in the Inspector so that a
 * scene can override their initial values. Lists start empty, arrays have fixed lengths, and the
 * two list fields without initializers stay null until something assigns them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO; // 引入檔案
using iGUI;

using System.Security.Cryptography;

public partial class iGUICode_World : MonoBehaviour {
	
	/// <summary>
	/// The two integer sliders open the widget block. As with every widget field below, the field
	/// is public but marked HideInInspector, which only keeps it out of the Inspector view and does
	/// not change whether Unity serializes it. A reference wired in the scene therefore still
	/// arrives when the component loads.
	/// </summary>
	[HideInInspector]
	public iGUIIntHorizontalSlider intHorizontalSlider2;
	[HideInInspector]
	public iGUIIntHorizontalSlider intHorizontalSlider1;
	/// <summary>
	/// Image references run in descending order of their numeric suffix, and the suffixes skip
	/// values (image231 is followed by image225). The numbers are therefore names only and cannot
	/// be used as indices into any of the arrays declared further down. Code that needs a
	/// particular image has to name its field directly.
	/// </summary>
	[HideInInspector]
	public iGUIImage image272;
	[HideInInspector]
	public iGUIImage image271;
	[HideInInspector]
	public iGUIImage image270;
	[HideInInspector]
	public iGUIImage image269;
	[HideInInspector]
	public iGUIImage image268;
	[HideInInspector]
	public iGUIImage image267;
	[HideInInspector]
	public iGUIImage image266;
	[HideInInspector]
	public iGUIImage image265;
	[HideInInspector]
	public iGUIImage image264;
	[HideInInspector]
	public iGUIImage image263;
	[HideInInspector]
	public iGUIImage image262;
	[HideInInspector]
	public iGUIImage image261;
	[HideInInspector]
	public iGUIImage image260;
	[HideInInspector]
	public iGUIImage image259;
	[HideInInspector]
	public iGUIImage image258;
	[HideInInspector]
	public iGUIImage image257;
	[HideInInspector]
	public iGUIImage image256;
	[HideInInspector]
	public iGUIImage image255;
	[HideInInspector]
	public iGUIImage image254;
	[HideInInspector]
	public iGUIImage image253;
	[HideInInspector]
	public iGUIImage image252;
	[HideInInspector]
	public iGUIImage image251;
	[HideInInspector]
	public iGUIImage image250;
	[HideInInspector]
	public iGUIImage image249;
	[HideInInspector]
	public iGUIImage image248;
	[HideInInspector]
	public iGUIImage image247;
	[HideInInspector]
	public iGUIImage image246;
	[HideInInspector]
	public iGUIImage image245;
	[HideInInspector]
	public iGUIImage image244;
	[HideInInspector]
	public iGUIImage image243;
	[HideInInspector]
	public iGUIImage image242;
	[HideInInspector]
	public iGUIImage image241;
	[HideInInspector]
	public iGUIImage image240;
	[HideInInspector]
	public iGUIImage image239;
	[HideInInspector]
	public iGUIImage image238;
	[HideInInspector]
	public iGUIImage image237;
	[HideInInspector]
	public iGUIImage image236;
	[HideInInspector]
	public iGUIImage image235;
	[HideInInspector]
	public iGUIImage image234;
	[HideInInspector]
	public iGUIImage image233;
	[HideInInspector]
	public iGUIImage image232;
	[HideInInspector]
	public iGUIImage image231;
	[HideInInspector]
	public iGUIImage image225;
	[HideInInspector]
	public iGUIImage image217;
	[HideInInspector]
	public iGUIImage image216;
	[HideInInspector]
	public iGUIImage image207;
	[HideInInspector]
	public iGUIImage image204;
	[HideInInspector]
	public iGUIImage image203;
	[HideInInspector]
	public iGUIImage image201;
	[HideInInspector]
	public iGUIImage image195;
	[HideInInspector]
	public iGUIImage image194;
	[HideInInspector]
	public iGUIImage image193;
	[HideInInspector]
	public iGUIImage image191;
	[HideInInspector]
	public iGUIImage image190;
	[HideInInspector]
	public iGUIImage image189;
	[HideInInspector]
	public iGUIImage image188;
	[HideInInspector]
	public iGUIImage image182;
	[HideInInspector]
	public iGUIImage image181;
	[HideInInspector]
	public iGUIImage image179;
	[HideInInspector]
	public iGUIImage image178;
	[HideInInspector]
	public iGUIImage image177;
	[HideInInspector]
	public iGUIImage image176;
	[HideInInspector]
	public iGUIImage image175;
	[HideInInspector]
	public iGUIImage image174;
	[HideInInspector]
	public iGUIImage image173;
	[HideInInspector]
	public iGUIImage image172;
	[HideInInspector]
	public iGUIImage image171;
	[HideInInspector]
	public iGUIImage image170;
	[HideInInspector]
	public iGUIImage image169;
	[HideInInspector]
	public iGUIImage image168;
	[HideInInspector]
	public iGUIImage image167;
	[HideInInspector]
	public iGUIImage image166;
	[HideInInspector]
	public iGUIImage image165;
	[HideInInspector]
	public iGUIImage image164;
	[HideInInspector]
	public iGUIImage image162;
	[HideInInspector]
	public iGUIImage image156;
	[HideInInspector]
	public iGUIImage image146;
	[HideInInspector]
	public iGUIImage image143;
	[HideInInspector]
	public iGUIImage image142;
	[HideInInspector]
	public iGUIImage image126;
	[HideInInspector]
	public iGUIImage image125;
	[HideInInspector]
	public iGUIImage image124;
	[HideInInspector]
	public iGUIImage image123;
	[HideInInspector]
	public iGUIImage image119;
	[HideInInspector]
	public iGUIImage image117;
	[HideInInspector]
	public iGUIImage image116;
	[HideInInspector]
	public iGUIImage image115;
	[HideInInspector]
	public iGUIImage image114;
	[HideInInspector]
	public iGUIImage image113;
	[HideInInspector]
	public iGUIImage image112;
	[HideInInspector]
	public iGUIImage image109;
	[HideInInspector]
	public iGUIImage image108;
	[HideInInspector]
	public iGUIImage image107;
	[HideInInspector]
	public iGUIImage image104;
	[HideInInspector]
	public iGUIImage image100;
	[HideInInspector]
	public iGUIImage image99;
	[HideInInspector]
	public iGUIImage image98;
	[HideInInspector]
	public iGUIImage image97;
	[HideInInspector]
	public iGUIImage image96;
	[HideInInspector]
	public iGUIImage image95;
	[HideInInspector]
	public iGUIImage image94;
	[HideInInspector]
	public iGUIImage image93;
	[HideInInspector]
	public iGUIImage image92;
	[HideInInspector]
	public iGUIImage image91;
	[HideInInspector]
	public iGUIImage image90;
	[HideInInspector]
	public iGUIImage image89;
	[HideInInspector]
	public iGUIImage image88;
	[HideInInspector]
	public iGUIImage image87;
	[HideInInspector]
	public iGUIImage image86;
	[HideInInspector]
	public iGUIImage image85;
	[HideInInspector]
	public iGUIImage image84;
	[HideInInspector]
	public iGUIImage image83;
	[HideInInspector]
	public iGUIImage image82;
	[HideInInspector]
	public iGUIImage image81;
	[HideInInspector]
	public iGUIImage image80;
	[HideInInspector]
	public iGUIImage image79;
	[HideInInspector]
	public iGUIImage image78;
	[HideInInspector]
	public iGUIImage image77;
	[HideInInspector]
	public iGUIImage image76;
	[HideInInspector]
	public iGUIImage image75;
	[HideInInspector]
	public iGUIImage image74;
	[HideInInspector]
	public iGUIImage image73;
	[HideInInspector]
	public iGUIImage image72;
	[HideInInspector]
	public iGUIImage image71;
	[HideInInspector]
	public iGUIImage image70;
	[HideInInspector]
	public iGUIImage image69;
	[HideInInspector]
	public iGUIImage image68;
	[HideInInspector]
	public iGUIImage image67;
	[HideInInspector]
	public iGUIImage image66;
	[HideInInspector]
	public iGUIImage image65;
	[HideInInspector]
	public iGUIImage image64;
	[HideInInspector]
	public iGUIImage image63;
	[HideInInspector]
	public iGUIImage image62;
	[HideInInspector]
	public iGUIImage image61;
	[HideInInspector]
	public iGUIImage image60;
	[HideInInspector]
	public iGUIImage image59;
	[HideInInspector]
	public iGUIImage image58;
	[HideInInspector]
	public iGUIImage image57;
	[HideInInspector]
	public iGUIImage image56;
	[HideInInspector]
	public iGUIImage image55;
	[HideInInspector]
	public iGUIImage image54;
	[HideInInspector]
	public iGUIImage image53;
	[HideInInspector]
	public iGUIImage image52;
	[HideInInspector]
	public iGUIImage image51;
	[HideInInspector]
	public iGUIImage image50;
	[HideInInspector]
	public iGUIImage image49;
	[HideInInspector]
	public iGUIImage image48;
	[HideInInspector]
	public iGUIImage image47;
	[HideInInspector]
	public iGUIImage image46;
	[HideInInspector]
	public iGUIImage image45;
	[HideInInspector]
	public iGUIImage image44;
	[HideInInspector]
	public iGUIImage image43;
	[HideInInspector]
	public iGUIImage image42;
	[HideInInspector]
	public iGUIImage image41;
	[HideInInspector]
	public iGUIImage image40;
	[HideInInspector]
	public iGUIImage image39;
	[HideInInspector]
	public iGUIImage image38;
	[HideInInspector]
	public iGUIImage image37;
	[HideInInspector]
	public iGUIImage image36;
	[HideInInspector]
	public iGUIImage image35;
	[HideInInspector]
	public iGUIImage image34;
	[HideInInspector]
	public iGUIImage image33;
	[HideInInspector]
	public iGUIImage image32;
	[HideInInspector]
	public iGUIImage image31;
	[HideInInspector]
	public iGUIImage image30;
	[HideInInspector]
	public iGUIImage image29;
	[HideInInspector]
	public iGUIImage image28;
	[HideInInspector]
	public iGUIImage image27;
	[HideInInspector]
	public iGUIImage image26;
	[HideInInspector]
	public iGUIImage image25;
	[HideInInspector]
	public iGUIImage image24;
	[HideInInspector]
	public iGUIImage image23;
	[HideInInspector]
	public iGUIImage image22;
	[HideInInspector]
	public iGUIImage image21;
	[HideInInspector]
	public iGUIImage image20;
	[HideInInspector]
	public iGUIImage image19;
	[HideInInspector]
	public iGUIImage image18;
	[HideInInspector]
	public iGUIImage image17;
	[HideInInspector]
	public iGUIImage image16;
	[HideInInspector]
	public iGUIImage image15;
	[HideInInspector]
	public iGUIImage image14;
	[HideInInspector]
	public iGUIImage image13;
	[HideInInspector]
	public iGUIImage image12;
	[HideInInspector]
	public iGUIImage image11;
	[HideInInspector]
	public iGUIImage image10;
	[HideInInspector]
	public iGUIImage image9;
	[HideInInspector]
	public iGUIImage image8;
	[HideInInspector]
	public iGUIImage image7;
	[HideInInspector]
	public iGUIImage image6;
	[HideInInspector]
	public iGUIImage image5;
	[HideInInspector]
	public iGUIImage image4;
	[HideInInspector]
	public iGUIImage image3;
	[HideInInspector]
	public iGUIImage image2;
	[HideInInspector]
	public iGUIImage image1;
	/// <summary>
	/// Label references follow the same public-but-hidden pattern. A field that neither the scene
	/// nor code has assigned compares equal to null, so code that reaches one before assignment
	/// should test it first.
	/// </summary>
	[HideInInspector]
	public iGUILabel label225;
	[HideInInspector]
	public iGUILabel label224;
	[HideInInspector]
	public iGUILabel label223;
	[HideInInspector]
	public iGUILabel label222;
	[HideInInspector]
	public iGUILabel label221;
	[HideInInspector]
	public iGUILabel label220;
	[HideInInspector]
	public iGUILabel label219;
	[HideInInspector]
	public iGUILabel label218;
	[HideInInspector]
	public iGUILabel label217;
	[HideInInspector]
	public iGUILabel label216;
	[HideInInspector]
	public iGUILabel label215;
	[HideInInspector]
	public iGUILabel label214;
	[HideInInspector]
	public iGUILabel label213;
	[HideInInspector]
	public iGUILabel label212;
	[HideInInspector]
	public iGUILabel label211;
	[HideInInspector]
	public iGUILabel label210;
	[HideInInspector]
	public iGUILabel label209;
	[HideInInspector]
	public iGUILabel label208;
	[HideInInspector]
	public iGUILabel label207;
	[HideInInspector]
	public iGUILabel label206;
	[HideInInspector]
	public iGUILabel label205;
	[HideInInspector]
	public iGUILabel label204;
	[HideInInspector]
	public iGUILabel label203;
	[HideInInspector]
	public iGUILabel label202;
	[HideInInspector]
	public iGUILabel label201;
	[HideInInspector]
	public iGUILabel label200;
	[HideInInspector]
	public iGUILabel label199;
	[HideInInspector]
	public iGUILabel label198;
	[HideInInspector]
	public iGUILabel label197;
	[HideInInspector]
	public iGUILabel label196;
	[HideInInspector]
	public iGUILabel label195;
	[HideInInspector]
	public iGUILabel label194;
	[HideInInspector]
	public iGUILabel label193;
	[HideInInspector]
	public iGUILabel label192;
	[HideInInspector]
	public iGUILabel label191;
	[HideInInspector]
	public iGUILabel label190;
	[HideInInspector]
	public iGUILabel label189;
	[HideInInspector]
	public iGUILabel label188;
	[HideInInspector]
	public iGUILabel label187;
	[HideInInspector]
	public iGUILabel label186;
	[HideInInspector]
	public iGUILabel label185;
	[HideInInspector]
	public iGUILabel label184;
	[HideInInspector]
	public iGUILabel label183;
	[HideInInspector]
	public iGUILabel label182;
	[HideInInspector]
	public iGUILabel label181;
	[HideInInspector]
	public iGUILabel label180;
	[HideInInspector]
	public iGUILabel label179;
	[HideInInspector]
	public iGUILabel label178;
	[HideInInspector]
	public iGUILabel label177;
	[HideInInspector]
	public iGUILabel label176;
	[HideInInspector]
	public iGUILabel label175;
	[HideInInspector]
	public iGUILabel label174;
	[HideInInspector]
	public iGUILabel label173;
	[HideInInspector]
	public iGUILabel label172;
	[HideInInspector]
	public iGUILabel label171;
	[HideInInspector]
	public iGUILabel label170;
	[HideInInspector]
	public iGUILabel label169;
	[HideInInspector]
	public iGUILabel label168;
	[HideInInspector]
	public iGUILabel label167;
	[HideInInspector]
	public iGUILabel label166;
	[HideInInspector]
	public iGUILabel label165;
	[HideInInspector]
	public iGUILabel label164;
	[HideInInspector]
	public iGUILabel label163;
	[HideInInspector]
	public iGUILabel label162;
	[HideInInspector]
	public iGUILabel label161;
	[HideInInspector]
	public iGUILabel label160;
	[HideInInspector]
	public iGUILabel label159;
	[HideInInspector]
	public iGUILabel label158;
	[HideInInspector]
	public iGUILabel label157;
	[HideInInspector]
	public iGUILabel label156;
	[HideInInspector]
	public iGUILabel label155;
	[HideInInspector]
	public iGUILabel label154;
	[HideInInspector]
	public iGUILabel label153;
	[HideInInspector]
	public iGUILabel label152;
	[HideInInspector]
	public iGUILabel label151;
	[HideInInspector]
	public iGUILabel label150;
	[HideInInspector]
	public iGUILabel label149;
	[HideInInspector]
	public iGUILabel label148;
	[HideInInspector]
	public iGUILabel label147;
	[HideInInspector]
	public iGUILabel label146;
	[HideInInspector]
	public iGUILabel label145;
	[HideInInspector]
	public iGUILabel label144;
	[HideInInspector]
	public iGUILabel label143;
	[HideInInspector]
	public iGUILabel label142;
	[HideInInspector]
	public iGUILabel label141;
	[HideInInspector]
	public iGUILabel label140;
	[HideInInspector]
	public iGUILabel label139;
	[HideInInspector]
	public iGUILabel label138;
	[HideInInspector]
	public iGUILabel label137;
	[HideInInspector]
	public iGUILabel label136;
	[HideInInspector]
	public iGUILabel label135;
	[HideInInspector]
	public iGUILabel label134;
	[HideInInspector]
	public iGUILabel label133;
	[HideInInspector]
	public iGUILabel label132;
	[HideInInspector]
	public iGUILabel label131;
	[HideInInspector]
	public iGUILabel label130;
	[HideInInspector]
	public iGUILabel label129;
	[HideInInspector]
	public iGUILabel label128;
	[HideInInspector]
	public iGUILabel label127;
	[HideInInspector]
	public iGUILabel label126;
	[HideInInspector]
	public iGUILabel label125;
	[HideInInspector]
	public iGUILabel label124;
	[HideInInspector]
	public iGUILabel label123;
	[HideInInspector]
	public iGUILabel label122;
	[HideInInspector]
	public iGUILabel label121;
	[HideInInspector]
	public iGUILabel label120;
	[HideInInspector]
	public iGUILabel label119;
	[HideInInspector]
	public iGUILabel label118;
	[HideInInspector]
	public iGUILabel label117;
	[HideInInspector]
	public iGUILabel label116;
	[HideInInspector]
	public iGUILabel label115;
	[HideInInspector]
	public iGUILabel label114;
	[HideInInspector]
	public iGUILabel label113;
	[HideInInspector]
	public iGUILabel label112;
	[HideInInspector]
	public iGUILabel label111;
	[HideInInspector]
	public iGUILabel label110;
	[HideInInspector]
	public iGUILabel label109;
	[HideInInspector]
	public iGUILabel label108;
	[HideInInspector]
	public iGUILabel label107;
	[HideInInspector]
	public iGUILabel label106;
	[HideInInspector]
	public iGUILabel label105;
	[HideInInspector]
	public iGUILabel label104;
	[HideInInspector]
	public iGUILabel label103;
	[HideInInspector]
	public iGUILabel label102;
	[HideInInspector]
	public iGUILabel label101;
	[HideInInspector]
	public iGUILabel label100;
	[HideInInspector]
	public iGUILabel label99;
	[HideInInspector]
	public iGUILabel label98;
	[HideInInspector]
	public iGUILabel label97;
	[HideInInspector]
	public iGUILabel label96;
	[HideInInspector]
	public iGUILabel label95;
	[HideInInspector]
	public iGUILabel label94;
	[HideInInspector]
	public iGUILabel label93;
	[HideInInspector]
	public iGUILabel label92;
	[HideInInspector]
	public iGUILabel label91;
	[HideInInspector]
	public iGUILabel label90;
	[HideInInspector]
	public iGUILabel label89;
	[HideInInspector]
	public iGUILabel label88;
	[HideInInspector]
	public iGUILabel label87;
	[HideInInspector]
	public iGUILabel label86;
	[HideInInspector]
	public iGUILabel label85;
	[HideInInspector]
	public iGUILabel label84;
	[HideInInspector]
	public iGUILabel label83;
	[HideInInspector]
	public iGUILabel label82;
	[HideInInspector]
	public iGUILabel label81;
	[HideInInspector]
	public iGUILabel label80;
	[HideInInspector]
	public iGUILabel label79;
	[HideInInspector]
	public iGUILabel label78;
	[HideInInspector]
	public iGUILabel label77;
	[HideInInspector]
	public iGUILabel label76;
	[HideInInspector]
	public iGUILabel label75;
	[HideInInspector]
	public iGUILabel label74;
	[HideInInspector]
	public iGUILabel label73;
	[HideInInspector]
	public iGUILabel label72;
	[HideInInspector]
	public iGUILabel label71;
	[HideInInspector]
	public iGUILabel label70;
	[HideInInspector]
	public iGUILabel label69;
	[HideInInspector]
	public iGUILabel label68;
	[HideInInspector]
	public iGUILabel label67;
	[HideInInspector]
	public iGUILabel label66;
	[HideInInspector]
	public iGUILabel label65;
	[HideInInspector]
	public iGUILabel label64;
	[HideInInspector]
	public iGUILabel label63;
	[HideInInspector]
	public iGUILabel label62;
	[HideInInspector]
	public iGUILabel label61;
	[HideInInspector]
	public iGUILabel label60;
	[HideInInspector]
	public iGUILabel label59;
	[HideInInspector]
	public iGUILabel label58;
	[HideInInspector]
	public iGUILabel label57;
	[HideInInspector]
	public iGUILabel label56;
	[HideInInspector]
	public iGUILabel label55;
	[HideInInspector]
	public iGUILabel label54;
	[HideInInspector]
	public iGUILabel label53;
	[HideInInspector]
	public iGUILabel label52;
	[HideInInspector]
	public iGUILabel label51;
	[HideInInspector]
	public iGUILabel label50;
	[HideInInspector]
	public iGUILabel label49;
	[HideInInspector]
	public iGUILabel label48;
	[HideInInspector]
	public iGUILabel label47;
	[HideInInspector]
	public iGUILabel label46;
	[HideInInspector]
	public iGUILabel label45;
	[HideInInspector]
	public iGUILabel label44;
	[HideInInspector]
	public iGUILabel label43;
	[HideInInspector]
	public iGUILabel label42;
	[HideInInspector]
	public iGUILabel label41;
	[HideInInspector]
	public iGUILabel label40;
	[HideInInspector]
	public iGUILabel label39;
	[HideInInspector]
	public iGUILabel label38;
	[HideInInspector]
	public iGUILabel label37;
	[HideInInspector]
	public iGUILabel label36;
	[HideInInspector]
	public iGUILabel label35;
	[HideInInspector]
	public iGUILabel label34;
	[HideInInspector]
	public iGUILabel label33;
	[HideInInspector]
	public iGUILabel label32;
	[HideInInspector]
	public iGUILabel label31;
	[HideInInspector]
	public iGUILabel label30;
	[HideInInspector]
	public iGUILabel label29;
	[HideInInspector]
	public iGUILabel label28;
	[HideInInspector]
	public iGUILabel label27;
	[HideInInspector]
	public iGUILabel label26;
	[HideInInspector]
	public iGUILabel label25;
	[HideInInspector]
	public iGUILabel label24;
	[HideInInspector]
	public iGUILabel label23;
	[HideInInspector]
	public iGUILabel label22;
	[HideInInspector]
	public iGUILabel label21;
	[HideInInspector]
	public iGUILabel label20;
	[HideInInspector]
	public iGUILabel label19;
	[HideInInspector]
	public iGUILabel label18;
	[HideInInspector]
	public iGUILabel label17;
	[HideInInspector]
	public iGUILabel label16;
	[HideInInspector]
	public iGUILabel label15;
	[HideInInspector]
	public iGUILabel label14;
	[HideInInspector]
	public iGUILabel label13;
	[HideInInspector]
	public iGUILabel label12;
	[HideInInspector]
	public iGUILabel label11;
	[HideInInspector]
	public iGUILabel label10;
	[HideInInspector]
	public iGUILabel label9;
	[HideInInspector]
	public iGUILabel label8;
	[HideInInspector]
	public iGUILabel label7;
	[HideInInspector]
	public iGUILabel label6;
	[HideInInspector]
	public iGUILabel label5;
	[HideInInspector]
	public iGUILabel label4;
	[HideInInspector]
	public iGUILabel label3;
	[HideInInspector]
	public iGUILabel label2;
	[HideInInspector]
	public iGUILabel label1;
	/// <summary>
	/// Button references. These named fields are separate from the g_bank_igui_btn array and the
	/// g_lis_igui_btn list declared below, which hold their own iGUIButton slots.
	/// </summary>
	[HideInInspector]
	public iGUIButton button151;
	[HideInInspector]
	public iGUIButton button150;
	[HideInInspector]
	public iGUIButton button149;
	[HideInInspector]
	public iGUIButton button148;
	[HideInInspector]
	public iGUIButton button147;
	[HideInInspector]
	public iGUIButton button146;
	[HideInInspector]
	public iGUIButton button145;
	[HideInInspector]
	public iGUIButton button144;
	[HideInInspector]
	public iGUIButton button143;
	[HideInInspector]
	public iGUIButton button142;
	[HideInInspector]
	public iGUIButton button141;
	[HideInInspector]
	public iGUIButton button140;
	[HideInInspector]
	public iGUIButton button139;
	[HideInInspector]
	public iGUIButton button138;
	[HideInInspector]
	public iGUIButton button133;
	[HideInInspector]
	public iGUIButton button132;
	[HideInInspector]
	public iGUIButton button131;
	[HideInInspector]
	public iGUIButton button130;
	[HideInInspector]
	public iGUIButton button129;
	[HideInInspector]
	public iGUIButton button128;
	[HideInInspector]
	public iGUIButton button127;
	[HideInInspector]
	public iGUIButton button126;
	[HideInInspector]
	public iGUIButton button125;
	[HideInInspector]
	public iGUIButton button124;
	[HideInInspector]
	public iGUIButton button123;
	[HideInInspector]
	public iGUIButton button122;
	[HideInInspector]
	public iGUIButton button121;
	[HideInInspector]
	public iGUIButton button120;
	[HideInInspector]
	public iGUIButton button119;
	[HideInInspector]
	public iGUIButton button118;
	[HideInInspector]
	public iGUIButton button117;
	[HideInInspector]
	public iGUIButton button116;
	[HideInInspector]
	public iGUIButton button115;
	[HideInInspector]
	public iGUIButton button114;
	[HideInInspector]
	public iGUIButton button113;
	[HideInInspector]
	public iGUIButton button112;
	[HideInInspector]
	public iGUIButton button104;
	[HideInInspector]
	public iGUIButton button103;
	[HideInInspector]
	public iGUIButton button102;
	[HideInInspector]
	public iGUIButton button101;
	[HideInInspector]
	public iGUIButton button100;
	[HideInInspector]
	public iGUIButton button99;
	[HideInInspector]
	public iGUIButton button98;
	[HideInInspector]
	public iGUIButton button97;
	[HideInInspector]
	public iGUIButton button96;
	[HideInInspector]
	public iGUIButton button95;
	[HideInInspector]
	public iGUIButton button94;
	[HideInInspector]
	public iGUIButton button93;
	[HideInInspector]
	public iGUIButton button92;
	[HideInInspector]
	public iGUIButton button91;
	[HideInInspector]
	public iGUIButton button90;
	[HideInInspector]
	public iGUIButton button89;
	[HideInInspector]
	public iGUIButton button88;
	[HideInInspector]
	public iGUIButton button87;
	[HideInInspector]
	public iGUIButton button86;
	[HideInInspector]
	public iGUIButton button85;
	[HideInInspector]
	public iGUIButton button84;
	[HideInInspector]
	public iGUIButton button83;
	[HideInInspector]
	public iGUIButton button82;
	[HideInInspector]
	public iGUIButton button81;
	[HideInInspector]
	public iGUIButton button80;
	[HideInInspector]
	public iGUIButton button79;
	[HideInInspector]
	public iGUIButton button78;
	[HideInInspector]
	public iGUIButton button77;
	[HideInInspector]
	public iGUIButton button76;
	[HideInInspector]
	public iGUIButton button75;
	[HideInInspector]
	public iGUIButton button74;
	[HideInInspector]
	public iGUIButton button73;
	[HideInInspector]
	public iGUIButton button72;
	[HideInInspector]
	public iGUIButton button71;
	[HideInInspector]
	public iGUIButton button70;
	[HideInInspector]
	public iGUIButton button69;
	[HideInInspector]
	public iGUIButton button68;
	[HideInInspector]
	public iGUIButton button67;
	[HideInInspector]
	public iGUIButton button66;
	[HideInInspector]
	public iGUIButton button65;
	[HideInInspector]
	public iGUIButton button64;
	[HideInInspector]
	public iGUIButton button63;
	[HideInInspector]
	public iGUIButton button62;
	[HideInInspector]
	public iGUIButton button61;
	[HideInInspector]
	public iGUIButton button60;
	[HideInInspector]
	public iGUIButton button59;
	[HideInInspector]
	public iGUIButton button58;
	[HideInInspector]
	public iGUIButton button57;
	[HideInInspector]
	public iGUIButton button56;
	[HideInInspector]
	public iGUIButton button55;
	[HideInInspector]
	public iGUIButton button54;
	[HideInInspector]
	public iGUIButton button53;
	[HideInInspector]
	public iGUIButton button52;
	[HideInInspector]
	public iGUIButton button51;
	[HideInInspector]
	public iGUIButton button50;
	[HideInInspector]
	public iGUIButton button49;
	[HideInInspector]
	public iGUIButton button48;
	[HideInInspector]
	public iGUIButton button47;
	[HideInInspector]
	public iGUIButton button46;
	[HideInInspector]
	public iGUIButton button45;
	[HideInInspector]
	public iGUIButton button44;
	[HideInInspector]
	public iGUIButton button43;
	[HideInInspector]
	public iGUIButton button42;
	[HideInInspector]
	public iGUIButton button41;
	[HideInInspector]
	public iGUIButton button40;
	[HideInInspector]
	public iGUIButton button39;
	[HideInInspector]
	public iGUIButton button38;
	[HideInInspector]
	public iGUIButton button37;
	[HideInInspector]
	public iGUIButton button36;
	[HideInInspector]
	public iGUIButton button35;
	[HideInInspector]
	public iGUIButton button34;
	[HideInInspector]
	public iGUIButton button33;
	[HideInInspector]
	public iGUIButton button32;
	[HideInInspector]
	public iGUIButton button31;
	[HideInInspector]
	public iGUIButton button30;
	[HideInInspector]
	public iGUIButton button29;
	[HideInInspector]
	public iGUIButton button28;
	[HideInInspector]
	public iGUIButton button27;
	[HideInInspector]
	public iGUIButton button26;
	[HideInInspector]
	public iGUIButton button25;
	[HideInInspector]
	public iGUIButton button24;
	[HideInInspector]
	public iGUIButton button23;
	[HideInInspector]
	public iGUIButton button22;
	[HideInInspector]
	public iGUIButton button21;
	[HideInInspector]
	public iGUIButton button20;
	[HideInInspector]
	public iGUIButton button19;
	[HideInInspector]
	public iGUIButton button18;
	[HideInInspector]
	public iGUIButton button17;
	[HideInInspector]
	public iGUIButton button16;
	[HideInInspector]
	public iGUIButton button15;
	[HideInInspector]
	public iGUIButton button14;
	[HideInInspector]
	public iGUIButton button13;
	[HideInInspector]
	public iGUIButton button12;
	[HideInInspector]
	public iGUIButton button11;
	[HideInInspector]
	public iGUIButton button10;
	[HideInInspector]
	public iGUIButton button9;
	[HideInInspector]
	public iGUIButton button8;
	[HideInInspector]
	public iGUIButton button7;
	[HideInInspector]
	public iGUIButton button6;
	[HideInInspector]
	public iGUIButton button5;
	[HideInInspector]
	public iGUIButton button4;
	[HideInInspector]
	public iGUIButton button3;
	[HideInInspector]
	public iGUIButton button2;
	[HideInInspector]
	public iGUIButton button1;
	/// <summary>
	/// Container references come next. Apart from container6, each one belongs to the individual
	/// component instance.
	/// </summary>
	[HideInInspector]
	public iGUIContainer container39;
	[HideInInspector]
	public iGUIContainer container38;
	[HideInInspector]
	public iGUIContainer container37;
	[HideInInspector]
	public iGUIContainer container36;
	[HideInInspector]
	public iGUIContainer container35;
	[HideInInspector]
	public iGUIContainer container33;
	[HideInInspector]
	public iGUIContainer container32;
	[HideInInspector]
	public iGUIContainer container31;
	[HideInInspector]
	public iGUIContainer container30;
	[HideInInspector]
	public iGUIContainer container29;
	[HideInInspector]
	public iGUIContainer container28;
	[HideInInspector]
	public iGUIContainer container27;
	[HideInInspector]
	public iGUIContainer container26;
	[HideInInspector]
	public iGUIContainer container25;
	[HideInInspector]
	public iGUIContainer container24;
	[HideInInspector]
	public iGUIContainer container23;
	[HideInInspector]
	public iGUIContainer container22;
	[HideInInspector]
	public iGUIContainer container21;
	[HideInInspector]
	public iGUIContainer container20;
	[HideInInspector]
	public iGUIContainer container19;
	[HideInInspector]
	public iGUIContainer container18;
	[HideInInspector]
	public iGUIContainer container17;
	[HideInInspector]
	public iGUIContainer container16;
	[HideInInspector]
	public iGUIContainer container15;
	[HideInInspector]
	public iGUIContainer container14;
	[HideInInspector]
	public iGUIContainer container13;
	[HideInInspector]
	public iGUIContainer container12;
	[HideInInspector]
	public iGUIContainer container11;
	[HideInInspector]
	public iGUIContainer container10;
	[HideInInspector]
	public iGUIContainer container9;
	[HideInInspector]
	public iGUIContainer container8;
	[HideInInspector]
	public iGUIContainer container7;
	/// <summary>
	/// Static, unlike the other containers. Unity does not serialize static fields, so
	/// HideInInspector has no practical effect here and code must assign it at runtime. A static
	/// field also keeps its value across scene loads, so anything that reloads the scene has to
	/// reassign it. Every instance of the class sees the same value.
	/// </summary>
	[HideInInspector]
	public static iGUIContainer container6;
	[HideInInspector]
	public iGUIContainer container5;
	[HideInInspector]
	public iGUIContainer container4;
	[HideInInspector]
	public iGUIContainer container3;
	[HideInInspector]
	public iGUIContainer container2;
	[HideInInspector]
	public iGUIContainer container1;
	/// <summary>
	/// Text input widgets. Their contents are strings, and an unassigned field compares equal to
	/// null, not to an empty widget.
	/// </summary>
	[HideInInspector]
	public iGUITextfield textfield2;
	[HideInInspector]
	public iGUITextfield textfield1;
	/// <summary>
	/// Scroll view references. g_rect_ScrollView2 further down is a separate Rect value and is not
	/// kept in sync with these fields by any code shown here.
	/// </summary>
	[HideInInspector]
	public iGUIScrollView scrollView2;
	[HideInInspector]
	public iGUIScrollView scrollView1;
	/// <summary>
	/// Progress bar references, one public field per bar.
	/// </summary>
	[HideInInspector]
	public iGUIProgressBar progressBar3;
	[HideInInspector]
	public iGUIProgressBar progressBar2;
	[HideInInspector]
	public iGUIProgressBar progressBar1;
	/// <summary>
	/// The single drop-down list reference on this component.
	/// </summary>
	[HideInInspector]
	public iGUIDropDownList dropDownList1;
	/// <summary>
	/// Static like container6, so Unity does not serialize it and code must assign it at runtime.
	/// One value is shared by the whole class and persists across scene loads.
	/// </summary>
	[HideInInspector]
	public static iGUIRoot root1;
	/// <summary>
	/// Explicitly initialized to 0, which matches the int default, so the initializer only
	/// documents the starting value.
	/// </summary>
	int g_n_FBShareType=0;
	/// <summary>
	/// Starts at 0. Any other value has to be set by code before it means anything.
	/// </summary>
	int g_n_Container39_Dir = 0;
	/// <summary>
	/// Has no initializer, so it starts false by the C# default for bool.
	/// </summary>
	bool g_bWithin1Day;
	/// <summary>
	/// Has no initializer, so it starts at 0. As a page index, that is the first page in zero-based
	/// counting.
	/// </summary>
	int g_nAdvSelPage;
	/// <summary>
	/// Starts at 0. As an int frame counter, it only wraps after 2,147,483,647 increments, which is
	/// far beyond any realistic hold length at normal frame rates.
	/// </summary>
	int g_nTouchHoldFrames;
	/// <summary>
	/// Starts at 0.0f. Because it is a float, code that compares it with accumulated time should
	/// use greater-than or less-than tests rather than exact equality, since repeated additions of
	/// frame deltas rarely land on an exact value.
	/// </summary>
	float g_f_TimeCheckMusic;
	/// <summary>
	/// Starts null, not empty. Checks on it therefore need to handle null, and string.IsNullOrEmpty
	/// covers both cases in one call.
	/// </summary>
	private string _userId;

	/// <summary>
	/// The bools in this run are explicitly set to false, which equals their default. The ints are
	/// explicitly set to 0.
	/// </summary>
	bool g_b_Adv_Click_Done = false;
	bool g_b_InterAdvDone=false;
	bool g_b_ADV_Trigger=false;
	/// <summary>
	/// Starts false. Like the other flags here, it holds its value until code changes it; nothing
	/// in the declaration resets it.
	/// </summary>
	bool g_b_ShowScoreInputAfterGame=false;
	/// <summary>
	/// Starts at 0, which is the initial stage before any stage transition has been recorded.
	/// </summary>
	int g_n_DailyReward_Stage=0;
	int g_nCheck_Run = 0;
	/// <summary>
	/// Starts at 0. As an int it can hold any language index, and g_lis_Lang below is the list of
	/// clsLang entries present on the class.
	/// </summary>
	int g_nLang =0;
	/// <summary>
	/// Unlike the widget fields it has no HideInInspector, so it shows in the Inspector and is
	/// normally assigned there. It stays null if nothing wires it up.
	/// </summary>
	public AudioSource bgmMusic;
	/// <summary>
	/// These two stage counters start at 0 and are independent ints. Advancing one does not change
	/// the other.
	/// </summary>
	int g_n_InterAdv_Stage = 0;
	int g_n_InterAdv_Chartboost_Stage = 0;
	int g_n_ForceClose = 0;
	bool g_b_Return2Main_HaveScore = false;
	int g_n_Gift_UploadReq = 0;
	/// <summary>
	/// Static and initially null, so the whole class shares a single slot. If more than one
	/// component of this type exists, only one reference can be held here at a time.
	/// </summary>
	static iGUICode_World instance = null;
	bool g_b_GamePause = false;
	int g_n_InterAdType = 0;
	bool g_b_InterAdvShowing = false;
	/// <summary>
	/// Starts at 0. Using a long gives 64 bits, so values above int.MaxValue (2,147,483,647) fit
	/// without overflow. One example is a count of milliseconds, which passes that limit after
	/// roughly 24.8 days.
	/// </summary>
	long g_l_purchasedTimeLocal;
	/// <summary>
	/// Starts null. It is paired with g_l_purchasedTimeLocal only by name; nothing in these
	/// declarations ties the two values together.
	/// </summary>
	string g_str_purchasedProductID;
	bool g_b_BillReady = false;
	/// <summary>
	/// The explicit null matches the default for a GameObject reference. A destroyed GameObject
	/// also compares equal to null in Unity, so a null check covers both the unassigned and the
	/// destroyed cases.
	/// </summary>
	GameObject gobjs_Car = null;
	/// <summary>
	/// Starts at 0, so a selection index read before any assignment refers to the first slot in
	/// zero-based terms.
	/// </summary>
	int g_nSel;
	int g_nSet_Disp;
	bool g_b_newbie = false;
	/// <summary>
	/// Both start at 0. A total computed as g_nBuy_SinglePrice * g_nBuy_Amount is an int product,
	/// so it overflows silently past 2,147,483,647; for example, 100,000 * 30,000 already exceeds
	/// that.
	/// </summary>
	int g_nBuy_SinglePrice;
	int g_nBuy_Amount;
	bool g_b_Disable_Admob = false;
	/// <summary>
	/// Starts at 0, which is the lowest level before any warning is recorded.
	/// </summary>
	int g_nRec_Device_Warn_Level = 0;
	bool g_b_UDID = false;
	int g_n_MoneyAdd_New = 0;
	/// <summary>
	/// These three strings and the daily-time strings below have no initializer, so each starts
	/// null rather than an empty string.
	/// </summary>
	string g_str_LB_T_17_0;
	string g_str_LB_T_17_1;
	string g_str_LB_T_17_2;
	string g_str_dailyTime_0;
	string g_str_dailyTime_1;
	string g_str_Daily_Remain_Time;
	/// <summary>
	/// A default Rect has x, y, width and height all equal to 0. Any size-dependent calculation
	/// made before assignment therefore works with a zero-area rectangle.
	/// </summary>
	Rect g_rect_ScrollView2;
	/// <summary>
	/// Starts false and stays false until code sets it.
	/// </summary>
	bool g_b_DynamCreate=false;

	/// <summary>
	/// These public flags are not hidden, so Unity serializes them and a value saved in the scene
	/// or prefab replaces the false initializer when the component loads. The value in code is only
	/// what a freshly added component gets.
	/// </summary>
	public bool g_b_Hide_Add_Button = false;
	public bool g_b_Hide_ADC_Button = false;
	public bool g_b_Hide_FB_Button = false;
	public bool g_b_Hide_Ranking = false;
	public bool g_b_Hide_Game_FB = false;
	public bool g_b_Disable_Coins = false;
	/// <summary>
	/// Public and serialized, so the scene value wins over this 0. Code that branches on it reads
	/// whatever was saved there.
	/// </summary>
	public int g_n_PlatformID = 0;
	/// <summary>
	/// Also public and serialized, so the 1 below is only the starting value for a new component. A
	/// scene that saved 0 keeps 0.
	/// </summary>
	public int g_n_NetVersion = 1;//0:舊 1:新
	/// <summary>
	/// These three counters start at 0. They are plain ints with no bound shown here, so code that
	/// increments them sets the limit.
	/// </summary>
	int g_n_OneByFrame_Start=0;
	int g_n_UI_CreateCount = 0;
	int g_n_UI_CreateTypeCount = 0;
	/// <summary>
	/// Has no initializer, so it starts at 0.
	/// </summary>
	int g_nTrackStart;
	/// <summary>
	/// Starts at 0.0f. Like g_f_TimeCheckMusic, it is a float, so threshold comparisons are more
	/// reliable than equality.
	/// </summary>
	float g_f_Time2RankIn = 0;
	/// <summary>
	/// The four g_rank arrays are parallel and all have length 27, so valid indices are 0 to 26 and
	/// index 27 throws IndexOutOfRangeException. Each element is null until filled, and resizing
	/// one array without the others would break the index pairing between number, name, value and
	/// image.
	/// </summary>
	iGUILabel[] g_rank_iGUI_Num = new iGUILabel[27];
	iGUILabel[] g_rank_iGUI_Name = new iGUILabel[27];
	iGUILabel[] g_rank_iGUI_Value = new iGUILabel[27];
	iGUIImage[] g_rank_iGUImage = new iGUIImage[27];
	/// <summary>
	/// Starts at 0, so the first item type in zero-based terms is selected by default.
	/// </summary>
	int g_nItemTypeSel = 0;
	/// <summary>
	/// Starts false and is changed only by code.
	/// </summary>
	bool g_b_AddValueNow = false;
	/// <summary>
	/// The stage counter and timer form a pair that both start at zero. The float timer is best
	/// compared with thresholds rather than exact values.
	/// </summary>
	int g_CMobile_nStage = 0;
	float g_CMobile_fTime = 0;
	/// <summary>
	/// Starts at 0. As an int it wraps only after 2,147,483,647 increments.
	/// </summary>
	int g_nCreateCount = 0;
	/// <summary>
	/// Has no initializer, so it starts false, the same as the explicitly initialized
	/// g_b_Adv_Click_Done above.
	/// </summary>
	bool g_b_Adv_Click_Down;
	/// <summary>
	/// Starts false and is changed only by code.
	/// </summary>
	bool g_b_Req_InterAdv_Load = false;
	/// <summary>
	/// The two g_bank arrays both have length 37, so valid indices are 0 to 36. Their elements
	/// start null, and keeping both arrays the same length keeps each label paired with the button
	/// at the same index.
	/// </summary>
	iGUILabel[] g_bank_igui_label = new iGUILabel[37];
	iGUIButton[] g_bank_igui_btn = new iGUIButton[37];
	/// <summary>
	/// These three lists start empty and grow without a fixed cap. List.Add keeps duplicates, so
	/// code that refills them needs to call Clear first or the same widget will be stored more than
	/// once.
	/// </summary>
	List<iGUILabel> g_lis_igui_lbl = new List<iGUILabel>();
	List<iGUIButton> g_lis_igui_btn = new List<iGUIButton>();
	List<iGUIContainer> g_lis_igui_Container = new List<iGUIContainer>();
	/// <summary>
	/// Both selections start at 0, so until code sets them they point at the same zero-based slot.
	/// </summary>
	int g_n_WeaponDeal_Sel_One = 0;
	int g_n_WeaponDeal_Sel_Two = 0;
	int g_n_Go2_MultiMode = 0;//Container20

	/// <summary>
	/// Has no initializer, so it is null until assigned. Calling Add, Count or foreach on it before
	/// something like new List&lt;clsRankData&gt;() is assigned throws NullReferenceException.
	/// </summary>
	List<clsRankData> lis_RankData;

	/// <summary>
	/// Also null until assigned, unlike g_lis_igui_lbl and the other widget lists, which start as
	/// empty lists. Code reading the language list must assign it or check for null first.
	/// </summary>
	List<clsLang> g_lis_Lang;

	static Dictionary<string, int> oa = new Dictionary<string, int>();
}
