/// <summary>
/// The player's outfits (CharacterClothHandler, ChangeUniform checkpoints).
/// </summary>
public enum TextureName
{
    NormalTexture,
    WorkerTexture,
    CopTexture,
    ChaffeurUniform
}
