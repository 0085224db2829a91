/*
 * Keeps a list of entries, each with a picture, three position numbers and three links; the list
 * is cached on the device and merged with a server reply. On its first Update it restores the list
 * saved with ES2 and starts loading pictures for visible entries. It then asks the server for a
 * newer list by version number and merges the reply by ID. Coroutines on each entry fill in
 * textures and raise static flags; the next Update turns these into a Save. Static lookups give
 * other code an entry's visibility, texture or link for a position number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gpic : MonoBehaviour
{

    /// <summary>
    /// nStatus flow: 1 or 11 queued, 3 or 13 loading (kept by a failed load, retried at the next launch), 8 downloaded,
    /// 18 loaded from disk.
    /// </summary>
    public class clsGPData
    {
        public int nVisible = 0;
        public int nID = 0;
        public int nADVPos0 = 0;
        public int nADVPos1 = 0;
        public int nADVPos2 = 0;

        /// <summary>
        /// Only statuses 8 and 18 count as loaded for Get_b_Visible_ADV.
        /// </summary>
        public int nStatus = 0;
        public string strPicName;
        public string strPicLNK;
        public string strLNK_GP;
        public string strLNK_IOS;
        public string strLNK_AMZ;

        /// <summary>
        /// Stays null until a load succeeds, so the lookups can hand out null.
        /// </summary>
        public Texture2D Tex2D_Pic = null;

        public IEnumerator IE_DownloadTexture()
        {
            // A name that resolves outside persistentDataPath gives null, and the coroutine ends
            // without changing nStatus.
            string strPicPath = PicPath(strPicName);
            if (strPicPath == null)
            {
                yield break;
            }

            WWW www = new WWW(strPicLNK);
            yield return www;

            // On a network error the coroutine stops, and nStatus keeps its loading value.
            if (string.IsNullOrEmpty(www.error) == false)
            {
                yield break;
            }


            // LoadImage resizes the 2x2 texture to the decoded image. It returns false for data it
            // cannot decode, and the entry is then left unchanged.
            Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            bool bDecoded = TexTmp.LoadImage(www.bytes);

            print("save texture 0");
            if (bDecoded)
            {
                print("save texture 1");
                Tex2D_Pic = TexTmp;               
                // Whatever format arrived is re-encoded as PNG and written as <name>.png, the file
                // that IE_LoadLocalTexture and Load look for later.
                System.IO.File.WriteAllBytes(strPicPath, Tex2D_Pic.EncodeToPNG());

                nStatus = 8;

                g_b_req_UI_Update = true;
                g_b_req_Save = true;
            }



        }


        public IEnumerator IE_LoadLocalTexture()
        {
            if (PicPath(strPicName) == null)
            {
                yield break;
            }

            // The cached PNG is read through a file URL with WWW, and the coroutine yields until
            // it arrives.
            WWW www = new WWW("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
            print("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
            yield return www;
            if (string.IsNullOrEmpty(www.error) == false)
            {
                yield break;
            }


            Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            // LoadImageIntoTexture resizes the texture to the file's image; status 18 then marks
            // the entry as loaded from disk.
            www.LoadImageIntoTexture(TexTmp);
            Tex2D_Pic = TexTmp;
            nStatus = 18;
            print("Load local image");

           

            g_b_req_UI_Update = true;
            g_b_req_Save = true;

           

        }
    



    }

    public static bool g_b_req_Save = false;
    public static bool g_b_req_server_check = false;

   

    /// <summary>
    /// This is the version sent to the server. It starts at 1 and is replaced by the saved value in
    /// Load and by the version in a server reply.
    /// </summary>
    int g_n_VerID = 1;
    /// <summary>
    /// Key prefix for ES2; "GPIC" and "GPICVER" are appended to name the list entry and the version
    /// entry.
    /// </summary>
    string     g_str_SaveFile = "WWT2.DAT?tag=";
    string     g_str_link = "https://app.example/app_db/wwt2/gpic.php"; 

    /// <summary>
    /// Shared by all instances and the static lookups. It is null until the first Update creates
    /// it.
    /// </summary>
    public static List<clsGPData> g_lis_GPData;
    public static bool            g_b_InitDone = false;
    public static bool g_b_req_UI_Update = false;

    private static string PicPath(string strName)
    {
        try
        {
            // Both paths are normalised by GetFullPath, so a name such as "../x" resolves above
            // persistentDataPath and fails the prefix test; invalid path characters throw, which
            // also gives null.
            string strBase = System.IO.Path.GetFullPath(Application.persistentDataPath + "/");
            string strFull = System.IO.Path.GetFullPath(Application.persistentDataPath + "/" + strName + ".png");
            return strFull.StartsWith(strBase) ? strFull : null;
        }
        catch (System.Exception)
        {
            return null;
        }
    }

	void Start () 
    {
      
    }

    void Update()
    {
        // g_b_InitDone is static, so only the first gpic instance to update builds the list, loads
        // it and queries the server.
        if (g_b_InitDone == false)
        {
            g_b_InitDone = true;
            g_lis_GPData = new List<clsGPData>();
            // Load runs before the server query, so the merge in IE_GetPic matches IDs against the
            // saved entries instead of adding them a second time.
            Load();
            StartCoroutine(IE_GetPic());           
        }
        // Any save requests raised since the last check are served by one Save here.
        if (g_b_req_Save == true)
        {
            g_b_req_Save = false;
            Save();
        }
    }

    void Save()
    {
        string strTmp = string.Empty;
        // Each entry becomes 12 fields, each ending in '@': index, visibility, ID, three
        // positions, status, picture name, picture link, strLNK_GP, strLNK_IOS and strLNK_AMZ. No
        // field may contain '@', because the reader splits on it.
        for (int i = 0; i < gpic.g_lis_GPData.Count; i++)
        {
            strTmp += i.ToString() + "@";
            strTmp += g_lis_GPData[i].nVisible.ToString() + "@";
            strTmp += g_lis_GPData[i].nID.ToString() + "@";
            strTmp += g_lis_GPData[i].nADVPos0.ToString() + "@";
            strTmp += g_lis_GPData[i].nADVPos1.ToString() + "@";
            strTmp += g_lis_GPData[i].nADVPos2.ToString() + "@";
            strTmp += g_lis_GPData[i].nStatus.ToString() + "@";
            strTmp += g_lis_GPData[i].strPicName + "@";
            strTmp += g_lis_GPData[i].strPicLNK + "@";
            strTmp += g_lis_GPData[i].strLNK_GP + "@";
            strTmp += g_lis_GPData[i].strLNK_IOS + "@";
            strTmp += g_lis_GPData[i].strLNK_AMZ + "@";
        }

        // Stores the list string and the current version under separate ES2 keys; an empty list
        // saves an empty string.
        ES2.Save(strTmp, g_str_SaveFile + "GPIC");
        ES2.Save(g_n_VerID, g_str_SaveFile + "GPICVER");
    }
    void Load()
    {
        string strTmp = string.Empty;
        if (ES2.Exists(g_str_SaveFile + "GPIC") == true)
        {
            strTmp = ES2.Load<string>(g_str_SaveFile + "GPIC");
            // Parsing appends to g_lis_GPData and may start coroutines, so the list must exist
            // before Load runs.
            Data_Int_set_To(strTmp);
        }
        if (ES2.Exists(g_str_SaveFile + "GPICVER") == true)
        {
            g_n_VerID = ES2.Load<int>(g_str_SaveFile + "GPICVER");
        }
        
    }


    public void Data_Int_set_To(string strIn)
    {
        string strField;
        int j;

        string[] strSplit_Temp;

        strField = strIn;
        strSplit_Temp = strField.Split('@');

        // Only whole 12-field records are read. For example, two saved entries split into 25
        // parts, the last one empty after the final '@'. nBase then takes 0 and 12, and stops at
        // 24 because 24 + 11 = 35 is not below 25.
        for (int nBase = 0; nBase + 11 < strSplit_Temp.Length; nBase += 12)
        {
            clsGPData ClsGPDataTmp = new clsGPData();

            strField = strSplit_Temp[nBase + 0]; int.Parse(strField);
            strField = strSplit_Temp[nBase + 1];  ClsGPDataTmp.nVisible = int.Parse(strField);
            strField = strSplit_Temp[nBase + 2];  ClsGPDataTmp.nID = int.Parse(strField);
            strField = strSplit_Temp[nBase + 3];  ClsGPDataTmp.nADVPos0 = int.Parse(strField);
            strField = strSplit_Temp[nBase + 4];  ClsGPDataTmp.nADVPos1 = int.Parse(strField);
            strField = strSplit_Temp[nBase + 5];  ClsGPDataTmp.nADVPos2 = int.Parse(strField);
            strField = strSplit_Temp[nBase + 6];  ClsGPDataTmp.nStatus = int.Parse(strField);

            ClsGPDataTmp.strPicName = strSplit_Temp[nBase + 7];
            ClsGPDataTmp.strPicLNK = strSplit_Temp[nBase + 8];


            ClsGPDataTmp.strLNK_GP = strSplit_Temp[nBase + 9];
            ClsGPDataTmp.strLNK_IOS = strSplit_Temp[nBase + 10];
            ClsGPDataTmp.strLNK_AMZ = strSplit_Temp[nBase + 11];

            print(ClsGPDataTmp.strLNK_AMZ);
           g_lis_GPData.Add(ClsGPDataTmp);

        }


        for (j = 0; j < gpic.g_lis_GPData.Count; j++)
        {
            if (gpic.g_lis_GPData[j].nVisible == 1)
            {
                // Entries that finished, or were still loading when saved (a quit, a failed download),
                // load again; missing files are downloaded afresh.
                if (gpic.g_lis_GPData[j].nStatus == 8 || gpic.g_lis_GPData[j].nStatus == 18 || gpic.g_lis_GPData[j].nStatus == 3 || gpic.g_lis_GPData[j].nStatus == 13)
                {
                    // The file check picks the route: status 3 with a local load that ends at 18,
                    // or status 13 with a download that ends at 8.
                    if (System.IO.File.Exists(Application.persistentDataPath + "/" + gpic.g_lis_GPData[j].strPicName + ".png") == true)
                    {
                        gpic.g_lis_GPData[j].nStatus = 3;

                        StartCoroutine(gpic.g_lis_GPData[j].IE_LoadLocalTexture());

                    }
                    else // reload image
                    {
                        gpic.g_lis_GPData[j].nStatus = 13;
                        StartCoroutine(gpic.g_lis_GPData[j].IE_DownloadTexture());
                    }
                }
            }
        }


        print(" gpic count  " + g_lis_GPData.Count);
    }

    IEnumerator IE_GetPic()
    {
        WWWForm form = new WWWForm();
        form.AddField("VerID", g_n_VerID);
        HTTP.Request www = new HTTP.Request(g_str_link, form);
        yield return www.Send();

        print("gpic");
        print(www.response.Text);
        string strContent = www.response.Text;
        bool bExist = false;

        // A reply without "NEWGP_" leaves the list and the version unchanged.
        if (strContent.Contains("NEWGP_"))
        {
            string[] strSplit = strContent.Split('@');
            // The reply is read as "NEWGP_<version>@<xml>": "NEWGP_7@..." sets g_n_VerID to 7.
            // Only the text between the first and second '@' is parsed as XML.
            string[] strSplit1 = strSplit[0].Split('_');

            g_n_VerID = int.Parse(strSplit1[1]);
            print("new gp version  " + g_n_VerID);

            XMLInStream inStream;
            inStream = new XMLInStream(strSplit[1]);
            // Each ADV element is merged by ID: matching entries take the new positions, name,
            // visibility and links, and new IDs are appended.
            inStream.List("ADV", entryStream =>
            {
                int ID, nADVPos0, nADVPos1, nADVPos2, nVisible;
                string strPicName, strPicLNK, strLNK_GP, strLNK_IOS, strLNK_AMZ;
                entryStream
            .Content("ID", out ID)
            .Content("Visible", out nVisible)
            .Content("ADVPos0", out nADVPos0)
            .Content("ADVPos1", out nADVPos1)
            .Content("ADVPos2", out nADVPos2)
            .Content("PIC_NAME", out strPicName)
            .Content("PIC_LNK", out strPicLNK)
            .Content("LNK_GP", out strLNK_GP)
            .Content("LNK_IOS", out strLNK_IOS)
            .Content("LNK_AMZ", out strLNK_AMZ);

                print("GPIC name " + strPicName);
                print("GPIC PicLnk " + strPicLNK);
                print("GPIC LNK_GP " + strLNK_GP);



                bExist = false;
                for (int i = 0; i < g_lis_GPData.Count; i++)
                {
                    if (g_lis_GPData[i].nID == ID)
                    {
                        bExist = true;
                        g_lis_GPData[i].nADVPos0 = nADVPos0;
                        g_lis_GPData[i].nADVPos1 = nADVPos1;
                        g_lis_GPData[i].nADVPos2 = nADVPos2;
                        g_lis_GPData[i].strPicName = strPicName;
                        g_lis_GPData[i].nVisible = nVisible;

                        // A known entry whose file is missing goes back to status 1 to be
                        // downloaded; if the file exists, its status is left unchanged.
                        if (System.IO.File.Exists(Application.persistentDataPath + "/" + strPicName + ".png") == true)
                        {
                            print(" downloaded and check : file existing.");
                        }
                        else
                        {
                            print(" downloaded and check : file Not existing. 000");
                            g_lis_GPData[i].nStatus = 1;
                        }

                         
                        g_lis_GPData[i].strPicLNK = strPicLNK;
                        g_lis_GPData[i].strLNK_GP = strLNK_GP;
                        g_lis_GPData[i].strLNK_IOS = strLNK_IOS;
                        g_lis_GPData[i].strLNK_AMZ = strLNK_AMZ;

                    }
                }

                if (bExist == false)
                {
                    clsGPData ClsTmp = new clsGPData();

                    ClsTmp.nID = ID; ClsTmp.nVisible = nVisible; ClsTmp.nADVPos0 = nADVPos0; ClsTmp.nADVPos1 = nADVPos1; ClsTmp.nADVPos2 = nADVPos2; ClsTmp.strPicName = strPicName;

                    ClsTmp.strPicLNK = strPicLNK; ClsTmp.strLNK_GP = strLNK_GP; ClsTmp.strLNK_IOS = strLNK_IOS; ClsTmp.strLNK_AMZ = strLNK_AMZ;

                   

                    // A new entry starts at 11 when its file already exists, so it loads from
                    // disk; otherwise it starts at 1 so it is downloaded.
                    if (System.IO.File.Exists(Application.persistentDataPath + "/" + strPicName + ".png") == true)
                    {
                        print(" downloaded and check : file existing. 222");
                        ClsTmp.nStatus = 11;
                    }
                    else
                    {
                        print(" downloaded and check : file Not existing. 001");
                        ClsTmp.nStatus = 1;
                    }

              
                    g_lis_GPData.Add(ClsTmp);
                }
            });


            print("#### count " + g_lis_GPData.Count);


            g_b_req_Save = true;


            // Only visible entries in the queued states start loading: 1 moves to 3 with a
            // download, and 11 moves to 13 with a local load. All other entries stay as they are.
            for (int i = 0; i < g_lis_GPData.Count; i++)
            {
                if (g_lis_GPData[i].nStatus == 1 && g_lis_GPData[i].nVisible == 1)
                {
                  
                    g_lis_GPData[i].nStatus = 3;
                    
                    StartCoroutine(g_lis_GPData[i].IE_DownloadTexture());
                    print("downloading texture");
                }
                if (g_lis_GPData[i].nStatus == 11 && g_lis_GPData[i].nVisible == 1)
                {

                    g_lis_GPData[i].nStatus = 13;

                    StartCoroutine(g_lis_GPData[i].IE_LoadLocalTexture());
                    print("downloading texture");
                }
            }

            g_b_req_Save = true;

            g_b_req_UI_Update = true;

            
        }

    }

    /// <summary>
    /// Scans entries in list order and checks positions 0, 1 and 2 for nType. The first match with
    /// status 8 or 18 returns its nVisible, so a matching, loaded but hidden entry returns 0 before
    /// later entries are checked. Returns 0 when nothing matches.
    /// </summary>
    public static int Get_b_Visible_ADV(int nType)
    {
        for (int i = 0; i < gpic.g_lis_GPData.Count; i++)
        {
            if (gpic.g_lis_GPData[i].nADVPos0 == nType)
            {
                if (gpic.g_lis_GPData[i].nStatus == 8 || gpic.g_lis_GPData[i].nStatus == 18)
                {
                    return gpic.g_lis_GPData[i].nVisible;
                }
            }
            if (gpic.g_lis_GPData[i].nADVPos1 == nType)
            {
                if (gpic.g_lis_GPData[i].nStatus == 8 || gpic.g_lis_GPData[i].nStatus == 18)
                {
                    return gpic.g_lis_GPData[i].nVisible;
                }
            }
            if (gpic.g_lis_GPData[i].nADVPos2 == nType)
            {
                if (gpic.g_lis_GPData[i].nStatus == 8 || gpic.g_lis_GPData[i].nStatus == 18)
                {
                    return gpic.g_lis_GPData[i].nVisible;
                }
            }
        }

        return 0;
        
    }

    /// <summary>
    /// Returns the texture of the first visible entry with nType in any position; it may still be
    /// null while loading. With no match it falls back to the first entry's texture, and on an
    /// empty list that index throws.
    /// </summary>
    public static Texture2D Get_Tex2D_ADV(int nType)
    {
        for (int i = 0; i < gpic.g_lis_GPData.Count; i++)
        {
            if (gpic.g_lis_GPData[i].nADVPos0 == nType && gpic.g_lis_GPData[i].nVisible == 1)
            {
                return gpic.g_lis_GPData[i].Tex2D_Pic;
            }
            if (gpic.g_lis_GPData[i].nADVPos1 == nType && gpic.g_lis_GPData[i].nVisible == 1)
            {
                return gpic.g_lis_GPData[i].Tex2D_Pic;
            }
            if (gpic.g_lis_GPData[i].nADVPos2 == nType && gpic.g_lis_GPData[i].nVisible == 1)
            {
                return gpic.g_lis_GPData[i].Tex2D_Pic;
            }
        }

        return gpic.g_lis_GPData[0].Tex2D_Pic;
    }

    /// <summary>
    /// For nPlatformID 0, 2 or 4 it opens strLNK_GP, strLNK_IOS or strLNK_AMZ of every matching
    /// entry, not just the first; any other platform ID opens nothing.
    /// </summary>
    public static void OpenURL_ADV(int nType, int nPlatformID)
    {
        for (int i = 0; i < gpic.g_lis_GPData.Count; i++)
        {
            if (gpic.g_lis_GPData[i].nADVPos0 == nType || gpic.g_lis_GPData[i].nADVPos1 == nType || gpic.g_lis_GPData[i].nADVPos2 == nType)
            {
                switch (nPlatformID)
                {
                    case 0:
                        Application.OpenURL(gpic.g_lis_GPData[i].strLNK_GP);
                        break;
                    case 2:
                        Application.OpenURL(gpic.g_lis_GPData[i].strLNK_IOS);
                        break;
                    case 4:
                        Application.OpenURL(gpic.g_lis_GPData[i].strLNK_AMZ);
                        break;                    
                }
            }
        }
    }



}
