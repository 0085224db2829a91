/*
 * Positions the camera each physics step according to setting 11, once XML_DB has loaded. It first
 * caches the target's position. On the first loaded step it sets the far clip and fog from the
 * settings. After that it applies the static CamFOV and CamViewAngle, which any code can change,
 * and runs one of four camera modes.
 */
using UnityEngine;

public class camfollow : MonoBehaviour
{

    public Transform target;
    public Transform GunPoint;

    private float x = 0.0f;
    private float y = 0.0f;

    public float targetHeight = 5.5f;
    public float targetLookAtHeight = 1.5f;
    public Vector3 Offset = new Vector3(20, 0.4f, 20);

    public static float distance = 15.0f;
  
    public static float CamFOV = 60.0f;
    public static float CamViewAngle=10.0f;
    public static float g_f_CameraRotX = 30.0f;
    public static Vector3 g_v3camPos;
    public static Vector3 g_v3camLookAt;

    Vector3 g_v3_TargetPos = Vector3.zero;
    void Start()
    {
        g_f_CameraRotX     = 10.0f;

        CamViewAngle = 10.0f;

    }


    Vector3 g_v3LastForward ;
    int g_nViewType=0;
    void FixedUpdate()
    {
        if (target)
        {
            // The target position is cached even before loading finishes, and the last cached
            // value is kept if the target is lost.
            g_v3_TargetPos = target.transform.position;
        }

        if (XML_DB.g_bLoad_Done == false)
        {
            return;
        }
        if (g_b_InitG == false)
        {
            g_b_InitG = true;
            CamViewAngle = 10.0f;
            CamFOV = 45.0f;
            x = 0.0f;
            y = 0.0f;

            // Setting 17 (the draw distance beside the fog setting) picks the far clip of 450, 800 or
            // 2000; any other value keeps the current far clip.
            int nTmp = (int)XML_DB.g_lis_GV_I[17].nValue;
            if (nTmp == 0)
            {
                camera.farClipPlane = 450.0f;
            }
            else if (nTmp == 1)
            {
                camera.farClipPlane = 800.0f;
            }
            else if (nTmp == 2)
            {
                camera.farClipPlane = 2000.0f;
            }


           
            int nFog = (int)XML_DB.g_lis_GV_I[16].nValue;
            if (nFog == 0)
            {
                RenderSettings.fog = false;
            }
            else
            {
                RenderSettings.fog = true;
                // Fog spans 10% to 80% of the far clip, for example 80 to 640 for a far clip of
                // 800.
                RenderSettings.fogStartDistance = camera.farClipPlane * 0.1f;
                RenderSettings.fogEndDistance = camera.farClipPlane * 0.8f;
                RenderSettings.fogDensity = 0.01f;
                RenderSettings.fogColor = new Color(0.85f, 0.85f, 0.788f, 1.0f);

                print("start " + RenderSettings.fogStartDistance.ToString()+"  end  " + RenderSettings.fogEndDistance.ToString());

            }

 
            g_nViewType = (int)XML_DB.g_lis_GV_I[11].nValue;

        }

        camera.fieldOfView = CamFOV;
        g_f_CameraRotX = CamViewAngle;
        // Mode 0 follows behind GunPoint: each step the yaw eases 20% of the way toward GunPoint's
        // yaw, and the pitch is CamViewAngle; targetHeight is 5.5 only when that angle is exactly
        // 10.
        if ((int)XML_DB.g_lis_GV_I[11].nValue == 0)
        {
            if (GunPoint)
            {
                if (CamViewAngle == 10.0f)
                {
                    targetHeight = 5.5f;
                }
                else
                {
                    targetHeight = 8.5f;
                }
             
                y = Mathf.LerpAngle(transform.eulerAngles.y, GunPoint.transform.eulerAngles.y, 0.2f);
                transform.rotation = Quaternion.Euler(g_f_CameraRotX, y, 0.0f);
                // With distance 15 and targetHeight 5.5, the camera sits 7.5 units back along its
                // own view direction and 2.75 units above the target position.
                transform.position = g_v3_TargetPos - (transform.rotation * Vector3.forward * distance / 2.0f + new Vector3(0.0f, -targetHeight / 2.0f, 0.0f));

                camera.nearClipPlane = 1.0f;
            }

        }
        else if ((int)XML_DB.g_lis_GV_I[11].nValue == 1)
        {
            if (GunPoint)
            {
                // Mode 1 puts the camera exactly at GunPoint, with GunPoint's rotation.
                transform.position = GunPoint.transform.position;
                transform.rotation = GunPoint.transform.rotation;

            }
        }
        else if ((int)XML_DB.g_lis_GV_I[11].nValue == 2)
        {
            // Mode 2 places the camera once, 10 units along world forward and 1.8 up from the
            // target. It sets a 15-degree view angle that stays for later steps, then switches the
            // setting to mode 3.
            CamViewAngle = 15.0f;
            transform.position = g_v3_TargetPos + Vector3.forward * 10.0f + Vector3.up * 1.8f;
            XML_DB.g_lis_GV_I[11].nValue = 3;
        }
        else if ((int)XML_DB.g_lis_GV_I[11].nValue == 3)
        {          
            // Mode 3 keeps looking at a point 1.8 above the target while sliding one unit per
            // second along its own right axis, so the view sweeps around the target.
            transform.LookAt(g_v3_TargetPos + Vector3.up * 1.8f);
            transform.Translate(Vector3.right * Time.deltaTime);

        }
      
        

    }

    bool g_b_InitG = false;
}
