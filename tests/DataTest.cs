/*
 * Each test runs a Lua script in a GameHost and compares what Lua returns, numbers as doubles,
 * with fixed expectations, so the worked values in the scripts explain the expected arrays.
 * ConfigObject is queried, sorted and given bad input; JSON is edited and passed through its
 * Base64 forms; a ByteBuffer is written and read back; FileTool works in a folder under DataPath;
 * Cookie and Util keep values with expiry.
 */
using System;
using veltelix;
using Xunit;

/// <summary>The data jobs from Lua: config tables, JSON, ByteBuffer and storage.</summary>
public class DataTest
{
    [Fact]
    public void ConfigQueriesSkipSeparatorRowsAndRejectDuplicateIds()
    {
        // The rows are 1 a 0-9, 2 b 10-19, a ~~~ row that is skipped, and 3 a 20-29, so Count is
        // 3. getRowBetween with 15 picks row 2 because 10 <= 15 <= 19. Rows are Lua arrays, so [1]
        // is the id and [2] the name.
        using (GameHost game = new GameHost(@"
            local text = 'id~name~min~max\n1~a~0~9\n2~b~10~19\n~~~\n3~a~20~29\n'
            local c = veltelix.ConfigObject.New():initConfig(text, 'id', 126, 10, nil)
            result = {c:Count(), c:getRow('2')[2], c:getRow('name', 'a', nil)[1],
                c:getRowBetween('min', 'max', 15)[1], c:getFieldValue('name', '3'),
                c:getFieldValue('id', 'name', 'b', nil), c:getFieldValue('max', c:frist()),
                c:toString(c:getRows('name', 'a'))}
            c:sort('min', true, 1, nil)
            table.insert(result, c:frist()[1] .. c:last()[1])
            table.insert(result, c:toString(c:GetRange(1, 5)))
            local dup = veltelix.ConfigObject.New():initConfig('id~v\n1~x\n1~y\n', 'id', 126, 10, nil)
            table.insert(result, (pcall(dup.Count, dup)))
            table.insert(result, veltelix.ConfigObject.New():initConfig('id~v\r\n1~x\r\n', 'id', 126, 10, nil):getFieldValue('v', '1'))
        "))
        {
            // After sort('min', true, ...) the first row is 3 and the last is 1, giving "31", so
            // true orders min from high to low. GetRange(1, 5) on rows 3, 2, 1 shows only 2 and 1:
            // it starts at the second row and stops at the end although 5 are asked. The duplicate
            // id does not stop initConfig but makes Count fail, so pcall gives false. Lines ending
            // in \r\n still yield a plain x.
            Assert.Equal(new object[]
            {
                3.0, "b", "1", "2", "a", "2", "9",
                "List<string[]>=\t[id=1,name=a,min=0,max=9]\n\t[id=3,name=a,min=20,max=29]\n",
                "31",
                "List<string[]>=\t[id=2,name=b,min=10,max=19]\n\t[id=1,name=a,min=0,max=9]\n",
                false, "x",
            }, game.Lua("return table.unpack(result)"));
        }
    }

    [Fact]
    public void JsonReadsTheDataCopyFirstAndRoundTripsThroughItsForms()
    {
        // cfg.json is read once before and once after writeContentToFile, so app holds the
        // StreamingAssets copy and data holds the written one.
        using (GameHost game = new GameHost(@"
            local J, S = veltelix.AidJson, SimpleJSON
            function run()
                local app = J.readJsonFromFile('cfg.json')
                J.writeContentToFile('cfg.json', '{""name"":""saved"",""list"":[1,2.5,""x""]}')
                local data = J.readJsonFromFile('cfg.json')
                local list = data:get_Item('list')
                list:Add('', S.JSONData.New(4))
                list:Remove(0)
                data:get_Item('name').Value = 'edited'
                data:Add('n', S.JSONData.New('5'))
                local packed = S.JSONNode.LoadFromCompressedBase64(data:SaveToCompressedBase64())
                local plain = S.JSONNode.LoadFromBase64(data:SaveToBase64())
                return app:get_Item('name').Value, app:get_Item('lv').AsInt, list:getList()[1].AsDouble,
                    list.Count, packed:ToString(), plain:ToString() == packed:ToString(),
                    data:get_Item('none'):Equals(nil), J.readJsonFromFile('none.json') == nil
            end
        "))
        {
            game.Write("StreamingAssets/cfg.json", "{\"name\":\"app\",\"lv\":3}");
            // The list goes from [1, 2.5, "x"] to [1, 2.5, "x", 4] with Add, then to [2.5, "x", 4]
            // after Remove(0). That makes getList()[1] 2.5 and Count 3. "5" stays a string in the
            // output, and both Base64 round trips give the same text.
            Assert.Equal(new object[]
            {
                "app", 3.0, 2.5, 3.0, "{\"name\":\"edited\",\"list\":[2.5,\"x\",4],\"n\":\"5\"}", true, true, true,
            }, game.Lua("return run()"));
        }
    }

    [Fact]
    public void ByteBufferReadsBackWhatWasWrittenLittleEndian()
    {
        // The last value shows the byte order: bytes 1, 0, 0, 0 read as the int 1. ReadShort
        // returns 65000, which is above the signed 16-bit range, so shorts are read back unsigned.
        using (GameHost game = new GameHost(@"
            local b = GameFramework.ByteBuffer.New()
            b:WriteByte(200) b:WriteInt(-5) b:WriteShort(65000) b:WriteLong(1234567890123)
            b:WriteFloat(1.5) b:WriteDouble(0.1) b:WriteString('h\u{e9}llo') b:WriteBytes({1, 0, 2})
            b:WriteBuffer('a\0b')
            size = #b:ToBytes()
            b:resetPosition()
            result = {b:ReadByte(), b:ReadInt(), b:ReadShort(), b:ReadLong(), b:ReadFloat(),
                b:ReadDouble(), b:ReadString(), table.concat(b:ReadBytes(), ','), b:ReadBuffer() == 'a\0b',
                GameFramework.ByteBuffer.New({1, 0, 0, 0}):ReadInt()}
            local sd = SessionData.New()
            sd:initMsg({7, 0, 9}, 3, 0)
            body = sd.luaReceiveData:ReadBuffer()
        "))
        {
            // The sum lists each write's size: 1, 4, 2, 8, 4 and 8 for the fixed types, then 8 for
            // the string, whose UTF-8 form is 6 bytes, and 7 for each of the two 3-byte runs.
            // ReadBuffer returns initMsg's bytes 7, 0, 9 as one string with its zero byte kept.
            Assert.Equal(new object[] { 1 + 4 + 2 + 8 + 4 + 8 + 8 + 7 + 7.0, "\a\0\t" }, game.Lua("return size, body"));
            Assert.Equal(new object[] { 200.0, -5.0, 65000.0, 1234567890123.0, 1.5, 0.1, "h\u00e9llo", "1,0,2", true, 1.0 },
                game.Lua("return table.unpack(result)"));
        }
    }

    [Fact]
    public void FileToolWritesReadsAndCompressesFromLua()
    {
        using (GameHost game = new GameHost(@"
            local F = veltelix.FileTool
            function run(d)
                F.WriteAllText(d .. '/a.txt', 'one\n', nil, false)
                F.WriteAllText(d .. '/a.txt', 'two', nil, true)
                F.SaveCompressedText(d .. '/c.z', 'packed text', nil)
                local z = F.CompressedBytes({5, 0, 5, 0})
                F.SaveCompressedBytes(d .. '/b.z', {5, 0, 5, 0})
                local r = {F.readAllText(d .. '/a.txt', nil), #F.readAllLines(d .. '/a.txt'),
                    F.LoadCompressedText(d .. '/c.z', nil), table.concat(F.deCompressedBytes(z), ','),
                    table.concat(F.deCompressedBytesAndSave(d .. '/b.z', d .. '/b.raw'), ','),
                    F.getFileSize(d .. '/b.raw'), #F.getAllFilePaths(d, '*.z', 0),
                    F.copy(d .. '/a.txt', d .. '/a2.txt', false), F.copy(d .. '/a.txt', d .. '/a2.txt', false),
                    F.move(d .. '/a2.txt', d .. '/a3.txt'), F.IsExistFile(d .. '/a3.txt')}
                table.insert(r, F.DeleteDirectory(d, true) and F.IsExistDirectory(d) and not F.IsExistFile(d .. '/a.txt'))
                table.insert(r, F.DeleteDirectory(d, false) and not F.IsExistDirectory(d))
                return table.unpack(r)
            end
        "))
        {
            // a.txt gets one\n and then two appended, so it reads as 2 lines. b.raw holds the 4
            // bytes unpacked from b.z, and *.z matches c.z and b.z. The second copy gives false
            // because a2.txt already exists and overwrite is false. DeleteDirectory with true
            // empties the folder but keeps it; with false it removes the folder.
            Assert.Equal(new object[] { "one\ntwo", 2.0, "packed text", "5,0,5,0", "5,0,5,0", 4.0, 2.0, true, false, true, true, true, true },
                game.LuaCall("run", game.DataPath + "/files"));
        }
    }

    [Fact]
    public void CookieAndCacheStringsExpire()
    {
        using (GameHost game = new GameHost(""))
        {
            // A value set with 1000 is returned when read with 1000 and gives the default when
            // read with 1001. Passing true as get's third argument returns it anyway.
            Cookie.set("k", "a b&c", 1000);
            Assert.Equal("a b&c", Cookie.get("k", "d", false, 1000));
            Assert.Equal("d", Cookie.get("k", "d", false, 1001));
            Assert.Equal("a b&c", Cookie.get("k", "d", true, 1001));
            Cookie.set("n", "old", 1000);
            // Setting n again without a time drops the old limit, so the value is still found at
            // 1001.
            Cookie.set("n", "new");
            Assert.Equal("new", Cookie.get("n", "d", false, 1001));
            // saveData keeps bytes apart from the string under the same key. The test expects null
            // when the data is read with false and 1001, and the bytes when it is read with the
            // defaults.
            Assert.True(Cookie.saveData("k", new byte[] { 0, 1 }));
            Assert.Null(Cookie.getData("k", false, 1001));
            Assert.Equal(new byte[] { 0, 1 }, Cookie.getData("k"));

            // 1000 * 60 * 60 * 24 * 3 is 259,200,000, which is three days if counted in
            // milliseconds. -1 makes old unreadable at once.
            GameFramework.Util.cacheString("u", "v", 1000 * 60 * 60 * 24 * 3);
            GameFramework.Util.cacheString("old", "v", -1);
            Assert.Equal("v", GameFramework.Util.getCacheString("u"));
            Assert.Null(GameFramework.Util.getCacheString("old"));
            GameFramework.Util.deleteString("u");
            Assert.Null(GameFramework.Util.getCacheString("u"));
            // clearCache also empties the bytes saved through Cookie.
            GameFramework.Util.clearCache();
            Assert.Null(Cookie.getData("k"));
        }
    }
}
