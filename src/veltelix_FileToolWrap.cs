/*
 * Makes the static file helpers of veltelix.FileTool callable from Lua scripts. Register binds
 * each Lua-visible name to a callback in this class. Each callback follows the same pattern: it
 * checks the exact number of arguments on the Lua stack, reads them by position starting at 1,
 * calls the matching FileTool member, pushes any result and returns how many values it pushed.
 * Members that produce nothing push nothing and return 0. Besides the cached Type returned by
 * GetClassType, the class holds no state.
 */
using System;
using LuaInterface;

public class veltelix_FileToolWrap
{
	public veltelix_FileToolWrap()
	{}

	/// <summary>
	/// Holds the wrapped FileTool type, not this wrapper's type, so GetClassType hands scripts the
	/// type they actually work with.
	/// </summary>
	private static Type classType = typeof(veltelix.FileTool);

	/// <summary>
	/// Must run on a live Lua state before any script touches veltelix.FileTool. Scripts then reach
	/// the table under that dotted name, with System.Object recorded as its base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua calls with a callback below. Names keep their mixed
		// casing, so a script must write readAllText, not ReadAllText. New maps to the constructor
		// callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsExistDirectory", IsExistDirectory),
			new LuaMethod("IsExistFile", IsExistFile),
			new LuaMethod("DeleteFile", DeleteFile),
			new LuaMethod("DeleteDirectory", DeleteDirectory),
			new LuaMethod("isAbsolutePath", isAbsolutePath),
			new LuaMethod("getAllFilePaths", getAllFilePaths),
			new LuaMethod("getFileInfo", getFileInfo),
			new LuaMethod("getFileSize", getFileSize),
			new LuaMethod("writeBytesToFile", writeBytesToFile),
			new LuaMethod("CreateDirectory", CreateDirectory),
			new LuaMethod("readBytesFromFile", readBytesFromFile),
			new LuaMethod("WriteAllText", WriteAllText),
			new LuaMethod("readAllText", readAllText),
			new LuaMethod("readAllLines", readAllLines),
			new LuaMethod("copy", copy),
			new LuaMethod("move", move),
			new LuaMethod("LoadCompressedBytes", LoadCompressedBytes),
			new LuaMethod("deCompressedBytes", deCompressedBytes),
			new LuaMethod("SaveCompressedBytes", SaveCompressedBytes),
			new LuaMethod("CompressedBytes", CompressedBytes),
			new LuaMethod("deCompressedBytesAndSave", deCompressedBytesAndSave),
			new LuaMethod("LoadCompressedText", LoadCompressedText),
			new LuaMethod("SaveCompressedText", SaveCompressedText),
			new LuaMethod("New", _Createveltelix_FileTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No FileTool fields or properties are exposed, so this list stays empty.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "veltelix.FileTool", typeof(veltelix.FileTool), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as an entry point called from native Lua code, which
	/// ahead-of-time Mono platforms need for static callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_FileTool(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed. FileTool.New() returns one new object,
		// while FileTool.New(x) raises a Lua error.
		if (count == 0)
		{
			veltelix.FileTool obj = new veltelix.FileTool();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below
			// only gives C# a value on every path.
			LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.FileTool.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The Type object is the single value returned to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExistDirectory(IntPtr L)
	{
		// CheckArgsCount demands exactly one argument, so a call with zero or two arguments is
		// rejected before any file access happens. Every callback below applies the same check
		// with its own count.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string _path = LuaScriptMgr.GetLuaString(L, 1);

		bool o = veltelix.FileTool.IsExistDirectory(_path);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExistFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		bool o = veltelix.FileTool.IsExistFile(filePath);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		// Returns 0 because DeleteFile gives nothing back, so the script receives no success flag
		// and must check existence itself if it needs to know.
		veltelix.FileTool.DeleteFile(filePath);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteDirectory(IntPtr L)
	{
		// Both the path and the flag are required. Leaving out the flag fails the count check
		// instead of defaulting it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string _path = LuaScriptMgr.GetLuaString(L, 1);
		bool isDeleteFileOnly = LuaScriptMgr.GetBoolean(L, 2);

		bool o = veltelix.FileTool.DeleteDirectory(_path, isDeleteFileOnly);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isAbsolutePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 1);

		bool o = veltelix.FileTool.isAbsolutePath(path);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getAllFilePaths(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string directory = LuaScriptMgr.GetLuaString(L, 1);
		string filter = LuaScriptMgr.GetLuaString(L, 2);
		// Position 3 is fetched as a .NET object of type SearchOption and unboxed by the cast, so
		// scripts must pass that enum value rather than a string.
		System.IO.SearchOption searchOption = (System.IO.SearchOption)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.SearchOption));

		System.String[] o = veltelix.FileTool.getAllFilePaths(directory, filter, searchOption);
		// PushArray hands the whole string array to Lua as one return value.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFileInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		System.IO.FileInfo o = veltelix.FileTool.getFileInfo(filePath);
		// PushObject gives the script the FileInfo object itself, so its members are read through
		// the bridge.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFileSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		System.Int64 o = veltelix.FileTool.getFileSize(filePath);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int writeBytesToFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		// The bytes at position 2 are collected through GetArrayNumber with byte as the element
		// type, and the append flag at position 3 is passed through unchanged.
		System.Byte[] _bytes = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);
		bool append = LuaScriptMgr.GetBoolean(L, 3);

		bool o = veltelix.FileTool.writeBytesToFile(filePath, _bytes, append);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDirectory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string _path = LuaScriptMgr.GetLuaString(L, 1);

		System.IO.DirectoryInfo o = veltelix.FileTool.CreateDirectory(_path);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int readBytesFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		System.Byte[] o = veltelix.FileTool.readBytesFromFile(filePath);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteAllText(IntPtr L)
	{
		// All four arguments are required, including the encoding and append flag.
		LuaScriptMgr.CheckArgsCount(L, 4);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		string text = LuaScriptMgr.GetLuaString(L, 2);
		// The encoding is fetched as a .NET Encoding object and cast, so scripts pass an Encoding
		// instance, not an encoding name.
		System.Text.Encoding encoding = (System.Text.Encoding)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.Encoding));
		bool append = LuaScriptMgr.GetBoolean(L, 4);

		bool o = veltelix.FileTool.WriteAllText(filePath, text, encoding, append);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int readAllText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		// readAllText takes the same Encoding object as WriteAllText, while readAllLines below
		// takes only a path.
		System.Text.Encoding encoding = (System.Text.Encoding)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.Encoding));

		System.String o = veltelix.FileTool.readAllText(filePath, encoding);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int readAllLines(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		System.String[] o = veltelix.FileTool.readAllLines(filePath);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int copy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string sourcePath = LuaScriptMgr.GetLuaString(L, 1);
		string destinationPath = LuaScriptMgr.GetLuaString(L, 2);
		// The third argument must be given explicitly; the count check allows no default for
		// replace.
		bool replace = LuaScriptMgr.GetBoolean(L, 3);

		bool o = veltelix.FileTool.copy(sourcePath, destinationPath, replace);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int move(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string sourcePath = LuaScriptMgr.GetLuaString(L, 1);
		string destinationPath = LuaScriptMgr.GetLuaString(L, 2);

		bool o = veltelix.FileTool.move(sourcePath, destinationPath);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCompressedBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);

		System.Byte[] o = veltelix.FileTool.LoadCompressedBytes(filePath);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int deCompressedBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The compressed input comes from Lua as a byte array at position 1, and the decoded bytes
		// go back as one array.
		System.Byte[] compressData = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 1);

		System.Byte[] o = veltelix.FileTool.deCompressedBytes(compressData);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveCompressedBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		System.Byte[] data = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);

		// Returns 0 because SaveCompressedBytes yields no value, so the script gets no result to
		// test.
		veltelix.FileTool.SaveCompressedBytes(filePath, data);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompressedBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Byte[] bytes = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 1);

		System.Byte[] o = veltelix.FileTool.CompressedBytes(bytes);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int deCompressedBytesAndSave(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		string endFilePath = LuaScriptMgr.GetLuaString(L, 2);

		// Both paths are plain strings, and the byte array FileTool returns is pushed back as the
		// single Lua result.
		System.Byte[] o = veltelix.FileTool.deCompressedBytesAndSave(filePath, endFilePath);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCompressedText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		// The encoding is a .NET Encoding object at position 2, matching the one used by
		// SaveCompressedText.
		System.Text.Encoding encoding = (System.Text.Encoding)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.Encoding));

		System.String o = veltelix.FileTool.LoadCompressedText(filePath, encoding);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveCompressedText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		string text = LuaScriptMgr.GetLuaString(L, 2);
		System.Text.Encoding encoding = (System.Text.Encoding)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.Encoding));

		// SaveCompressedText returns nothing, so this callback pushes no value and Lua sees zero
		// results.
		veltelix.FileTool.SaveCompressedText(filePath, text, encoding);
		return 0;
	}
}
