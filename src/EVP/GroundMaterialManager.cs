/*
 * Looks up surface settings by physic material, scanning groundMaterials in order and returning
 * the first match, or null when none matches.
 */
using UnityEngine;
namespace EVP
{
    public class GroundMaterialManager : MonoBehaviour
    {
        public GroundMaterial[] groundMaterials = new GroundMaterial[0];

        //--// PUBLIC METHODS

        public GroundMaterial GetGroundMaterial(PhysicMaterial physicMaterial)
        {
            int length = groundMaterials.Length;
            for (int i = 0; i < length; i++)
            {
                if (groundMaterials[i].physicMaterial == physicMaterial)
                {
                    return groundMaterials[i];
                }
            }
            return null;
        }
    }
}
