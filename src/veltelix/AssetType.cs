namespace veltelix
{
    /// <summary>
    /// Where an asset is looked for: textures and sounds as files, common prefabs in the common
    /// bundle, prefabs in their own bundles, configs as text.
    /// </summary>
    public enum AssetType
    {
        texture,
        sound,
        comPrefab,
        prefab,
        config,
    }

    /// <summary>
    /// The kinds of asset that scripts ask AssetManager.getGameAsset for.
    /// </summary>
    public enum AssetGetType
    {
        ComPrefab,
        GameObject,
        Texture,
        Texture2D,
        UITexture,
        Audio,
        Text,
    }
}
