/// <summary>
/// Plugs the cross-promotion scene director and manager types into the generic scene initializer.
/// </summary>
public class CrossPromotionSceneInitializer : GenericSceneInitializer<
    CrossPromotionSceneInitializer, ICrossPromotionSceneDirector, CrossPromotionSceneManager>
{
    public void Init(ICrossPromotionSceneDirector director)
    {
    }
}
