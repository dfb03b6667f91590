using System;
using System.IO;
using UnityEngine;
using veltelix;

public enum AssetNodeState
{
    None,
    Loading,
    Done,
    Error,
}

/// <summary>
/// Called once when the node's load has finished, whether or not it succeeded.
/// </summary>
public delegate void LoadedWWW(AssetNode an);

/// <summary>
/// One file to load, pooled through ObjectPool. Loader starts it and calls cb when it is done: a
/// plain node loads through WWW; a node with cachePath downloads through WebLoader straight into
/// that file, resuming a partial one.
/// </summary>
public class AssetNode : IClear, IDisposable
{
    public AssetNodeState state;
    public WWW www;
    public LoadedWWW cb;
    public WebLoader loader;
    /// <summary>
    /// The size after "&amp;" in a version value of the form "md5&amp;size", else 0.
    /// </summary>
    public long fileSize;

    public string url { get; private set; }
    /// <summary>
    /// The sub-path or bundle name the caller gave, e.g. "Configs/item.unity3d"; null for loads
    /// by URL only.
    /// </summary>
    public string name { get; private set; }
    public string version { get; private set; }
    public string cachePath { get; private set; }

    /// <summary>
    /// The kind of asset, from the folder the name starts with.
    /// </summary>
    public AssetType type
    {
        get
        {
            if (name == null) return AssetType.prefab;
            if (name.StartsWith(AssetConst.texture)) return AssetType.texture;
            if (name.StartsWith(AssetConst.sounds)) return AssetType.sound;
            if (name.StartsWith(AssetConst.config) || name.StartsWith(AssetConst.lang) || name.StartsWith(AssetConst.lua)) return AssetType.config;
            return AssetConst.isComAsset(name) ? AssetType.comPrefab : AssetType.prefab;
        }
    }

    public AssetNode init(string name, string url, string version, LoadedWWW cb, string cachePath)
    {
        this.name = name;
        this.url = url;
        this.version = version;
        this.cb = cb;
        this.cachePath = cachePath;
        state = AssetNodeState.None;
        fileSize = 0;
        if (version != null)
        {
            string[] vs = version.Split('&');
            if (vs.Length > 1) long.TryParse(vs[1], out fileSize);
        }
        return this;
    }

    /// <summary>
    /// Moves a download through WebLoader on by one read; WWW loads run by themselves.
    /// </summary>
    public void step()
    {
        if (state == AssetNodeState.Loading && loader != null && !loader.isDone)
        {
            loader.step();
        }
    }

    /// <summary>
    /// True once the load has ended; the state then tells whether it succeeded.
    /// </summary>
    public bool checkDone()
    {
        if (state == AssetNodeState.Loading)
        {
            if (loader != null ? loader.isDone : www != null && www.isDone)
            {
                // Closes the file, so the bytes are all on disk.
                if (loader != null) loader.Clear();
                state = hasError() ? AssetNodeState.Error : AssetNodeState.Done;
            }
        }
        return state == AssetNodeState.Done || state == AssetNodeState.Error;
    }

    public bool hasError()
    {
        return getError() != null;
    }

    public string getError()
    {
        if (loader != null) return loader.error;
        return www != null ? www.error : null;
    }

    public bool isSucceed
    {
        get { return state == AssetNodeState.Done; }
    }

    public float progress
    {
        get
        {
            if (state == AssetNodeState.Done) return 1f;
            if (loader != null) return loader.countLength > 0 ? (float)loader.currentLength / loader.countLength : 0f;
            return www != null ? www.progress : 0f;
        }
    }

    public long bytesDownloaded
    {
        get
        {
            if (loader != null) return loader.currentLength;
            return www != null ? www.bytesDownloaded : 0;
        }
    }

    public long bytesTotal
    {
        get
        {
            if (loader != null) return loader.countLength;
            return www != null && www.isDone ? www.size : fileSize;
        }
    }

    /// <summary>
    /// The bytes loaded through WWW, or else the file at cachePath.
    /// </summary>
    public byte[] getBytes()
    {
        if (www != null) return www.bytes;
        return cachePath != null ? FileTool.readBytesFromFile(cachePath) : null;
    }

    /// <summary>
    /// True when the bytes were downloaded straight into the file at cachePath.
    /// </summary>
    public bool hasCache()
    {
        return loader != null && cachePath != null && File.Exists(cachePath);
    }

    /// <summary>
    /// Releases what the load holds: the bundle made from the bytes (its loaded assets stay), the
    /// WWW and the download.
    /// </summary>
    public void Dispose()
    {
        if (www != null)
        {
            AssetBundle ab = www.isDone && www.error == null ? www.assetBundle : null;
            if (ab) ab.Unload(false);
            www.Dispose();
            www = null;
        }
        if (loader != null)
        {
            loader.Clear();
            loader = null;
        }
    }

    /// <summary>
    /// Forgets everything for reuse. A bundle that a caller kept from www stays loaded.
    /// </summary>
    public void Clear()
    {
        if (loader != null) loader.Clear();
        state = AssetNodeState.None;
        www = null;
        cb = null;
        loader = null;
        fileSize = 0;
        url = null;
        name = null;
        version = null;
        cachePath = null;
    }

    public override string ToString()
    {
        return "AssetNode[" + name + "," + url + "," + state + (hasError() ? "," + getError() : "") + "]";
    }
}
