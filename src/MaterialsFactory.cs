using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the one material the UI shares for each GlobalMaterialType, made from the base material
/// at its first request.
/// </summary>
public class MaterialsFactory : Singleton<MaterialsFactory>
{
    [SerializeField] private Material baseMaterial;

    private readonly Dictionary<GlobalMaterialType, Material> materials = new Dictionary<GlobalMaterialType, Material>();

    public Material GetGlobalMaterial(GlobalMaterialType type)
    {
        if (!materials.TryGetValue(type, out Material material))
        {
            material = new Material(baseMaterial) { name = type.ToString() };
            materials[type] = material;
        }
        return material;
    }
}
