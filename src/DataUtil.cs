/*
 * Static helpers for a Unity project: reflection access to non-public members, three ways to copy
 * objects, a reflection-driven binary format, parsers for bracketed config text, and small string
 * and URL conversions. The binary path runs through writeObjFromType and readObjFromType. Each
 * looks up a cached DataTypeInfo for the type, then either hands the ten directly supported types
 * to writeObj or readDataByType, or recurses into arrays, lists, dictionaries and public fields.
 * Both sides must be given the same type so that counts, null-flag bytes and field order line up.
 * deepCopy shares one static identity map across its recursion.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using System.Text;
using LitJson;
using UnityEngine;
public class DataUtil
{
    /// <summary>
    /// Holds the assembly that defines GameObject; it is looked up on the first getUnityType call
    /// and reused afterwards.
    /// </summary>
    private static Assembly __unityAssembly = null;
    /// <summary>
    /// Resolves a full type name, namespace included, such as UnityEngine.Rigidbody, inside that
    /// assembly. Assembly.GetType returns null when no such type exists there, and null is also
    /// returned when the assembly itself could not be found.
    /// </summary>
    public static Type getUnityType(string typeName)
    {
        if (__unityAssembly == null)
        {
            __unityAssembly = Assembly.GetAssembly(typeof(GameObject));
        }
        if (__unityAssembly != null)
            return __unityAssembly.GetType(typeName);
        return null;
    }
    /// <summary>
    /// Reads an instance field that is not public from the object's runtime type. Private fields
    /// declared on base classes are not found by this lookup. An unknown name makes GetField return
    /// null, so the GetValue call then throws a NullReferenceException.
    /// </summary>
    public static System.Object GetPrivateField(System.Object instance, string fieldName)
    {
        return instance.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
    }
    //编码转换，注意获取到的json必须是解决过的，不然编码问题直接导致解析失败  
    private string ChangeJsonString(string json, Dictionary<string, string> properties)
    {
        Debug.Log("before");
        Debug.Log(json);

        Dictionary<string, string> myDic = JsonToDictionary(json);
        foreach (KeyValuePair<string, string> v in properties)
        {
            string vk1 = v.Key[0] == '\"' ? v.Key : string.Format("\"{0}\"", v.Key);
            if (myDic.ContainsKey(vk1))
            {
                bool isStr = v.Value[0] == '\"';
                if (isStr)
                {
                    string vvv = ToUnicode(v.Value.Substring(1, v.Value.Length - 2));
                    vvv = string.Format("\"{0}\"", vvv);
                    myDic[vk1] = vvv;
                }
                else
                {
                    myDic[vk1] = v.Value;
                }

                Debug.LogFormat("修改成功：{0}->{1}", vk1, myDic[vk1]);
            }
            else
            {
                Debug.LogFormat("出了问题! : {0}", vk1);
            }
        }
        //还原为Json  
        string newResult = DictionaryToJson(myDic);
        return newResult;
    }
    public static string UnicodeToString(string unicode)
    {
        return Regex.Unescape(unicode);
    }
    public static string ToUnicode(string str)
    {
        char[] chars = str.ToCharArray();
        byte[] bts;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < chars.Length; i++)
        {
            bts = Encoding.Unicode.GetBytes(chars[i].ToString());
            sb.Append(string.Format("\\u{0:X2}{1:X2}", bts[1], bts[0]));
        }
        return sb.ToString();
    }
    /// <summary>  
    /// 将Json转换为Dictionary  
    /// </summary>  
    /// <param name="json"></param>  
    /// <returns></returns>  
    public static Dictionary<string, string> JsonToDictionary(string json)
    {
        // Splits flat JSON object text into raw key and value strings without a JSON parser. The
        // braces are cut off, segments are cut at commas, and each segment is split at its colon.
        // Keys keep their quotes and values keep their literal form, so nested objects, arrays, or
        // commas and colons inside strings do not fit this scheme. A repeated key makes
        // Dictionary.Add throw.
        Dictionary<string, string> myDic = new Dictionary<string, string>();
        json = json.Substring(1, json.Length - 2);
        char[] chars = json.ToCharArray();
        int prev = 0;
        int flag = 0;
        // Trace for {"a":1,"b":2}: the inner text is "a":1,"b":2 at indices 0 to 10. The colon at
        // 3 gives an empty slice, which is skipped. The comma at 5 sets prev to 6. The colon at 9
        // then takes slice 0..6, which is "a":1, and splits it into key "a" and value 1 once the
        // trailing comma is dropped; flag moves to 6.
        for (int i = 1; i < chars.Length; i++)
        {
            if (chars[i] == ',')
            {
                prev = i = i + 1;
            }
            if (chars[i] == ':')
            {
                int index = prev - flag;
                string tmp = json.Substring(flag, index);
                flag = prev;
                if (tmp.Length == 0) continue;
                string[] dicValues = tmp.Split(new[] { ':' });
                string key = dicValues[0];
                string value = dicValues[1].Substring(0, dicValues[1].Length - 1);
                myDic.Add(key, value);
            }
        }
        // The final pair has no trailing comma, so it is taken from flag to the end and its value
        // is used without trimming.
        string lastTemp = json.Substring(flag, json.Length - flag);
        string[] lastDicValues = lastTemp.Split(new[] { ':' });
        string lastKey = lastDicValues[0];
        string lastValue = lastDicValues[1];
        myDic.Add(lastKey, lastValue);
        return myDic;
    }
    /// <summary>  
    /// 将Dictionary转换为Json  
    /// </summary>  
    /// <param name="dic"></param>  
    /// <returns></returns>  
    public static string DictionaryToJson(Dictionary<string, string> dic)
    {
        // Writes each entry as key:value followed by a comma, exactly as stored. Keys and string
        // values must therefore already carry their quotes, as JsonToDictionary leaves them.
        StringBuilder json = new StringBuilder();
        json.Append("{");
        foreach (var item in dic)
        {
            string str = string.Format("{0}:{1},", item.Key, item.Value);
            json.Append(str);
        }
        // Overwrites the trailing comma with the closing brace. For a single entry "a" with value
        // 1, the builder holds {"a":1, just before this step.
        json[json.Length - 1] = '}';
        string result = json.ToString();
        return result;
    }
    /// <summary>
    /// Same lookup rules as GetPrivateField, but for a non-public instance property; it is read
    /// through its getter with no index arguments.
    /// </summary>
    public static System.Object GetPrivateProperty(System.Object instance, string propertyName)
    {
        return instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance, null);
    }
    /// <summary>
    /// Writes a non-public instance field of the runtime type. value must be assignable to the
    /// field's type, otherwise SetValue throws.
    /// </summary>
    public static void SetPrivateField(System.Object instance, string fieldName, System.Object value)
    {
        instance.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(instance, value);
    }
    public static void SetPrivateProperty(System.Object instance, string propertyName, System.Object value)
    {
        instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(instance, value, null);
    }
    /// <summary>
    /// GetMethod looks up by name alone, so it throws AmbiguousMatchException when several
    /// non-public overloads share the name. param is passed straight to Invoke, so its count and
    /// types must match the method's parameters.
    /// </summary>
    public static System.Object InvokePrivateMethod(System.Object instance, string methodName, params object[] param)
    {
        MethodInfo mInfo = instance.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
        return mInfo.Invoke(instance, param);
    }
    //深拷贝（串行化，反串行化）  
    public static System.Object Clone(System.Object source)
    {
        // Deep copy through BinaryFormatter: every object in the graph must be marked
        // serializable, otherwise Serialize throws. The Clone streaming context is handed to any
        // serialization callbacks the types define.
        BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, source);
        // The stream must be rewound after writing; otherwise Deserialize would start at the end
        // and find no data.
        ms.Position = 0;
        System.Object obj = bf.Deserialize(ms);
        ms.Close();
        return obj;
    }
    /// <summary>
    /// Builds a new instance through the public parameterless constructor; if the type has none, it
    /// calls MyLog.LogWarning and returns null. It then copies field values one level deep with
    /// copyObjFields, so reference fields end up shared between source and copy.
    /// </summary>
    public static System.Object cloneWithCopyField(System.Object source)
    {
        Type type = source.GetType();
        ConstructorInfo cinfo = type.GetConstructor(new Type[] { });
        if (cinfo == null)
        {
            MyLog.LogWarning("can not find contruct type:" + type);
            return null;
        }
        System.Object newObj = cinfo.Invoke(null);
        copyObjFields(source, newObj);
        return newObj;
    }
    public static bool isStrNotEmpty(string str)
    {
        return !string.IsNullOrEmpty(str);
    }
    /// <summary>
    /// 除以1000
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public static float intToFloatThousand(int p)
    {
        // Scales a value stored in thousandths: 1500 becomes 1.5f and -250 becomes -0.25f.
        return p / 1000.0f;
    }
    /// <summary>
    /// Lazily built table holding each number's decimal text plus a comma. byteTrace indexes it by
    /// byte value.
    /// </summary>
    private static string[] byteTraceStrArr;
    /// <summary>
    /// Formats bytes as decimal numbers, each followed by a comma; for example, {1, 255} gives
    /// 1,255, with a final comma. A null array gives the text null, and an empty one gives an empty
    /// string.
    /// </summary>
    public static string byteTrace(byte[] bytes)
    {
        if (bytes == null)
        {
            return "null";
        }
        if (byteTraceStrArr == null)
        {
            byteTraceStrArr = new string[510];
            for (int i = 0; i < byteTraceStrArr.Length; i++)
            {
                byteTraceStrArr[i] = string.Format("{0:d},", i);
            }
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0, len = bytes.Length; i < len; i++)
            sb.Append(byteTraceStrArr[bytes[i]]);
        return sb.ToString();
    }
    /// <summary>
    /// 使用反射，源对象属性复制到目标对象的属性上
    /// </summary>
    /// <param name="source">源对象</param>
    /// <param name="target">目标对象</param>
    public static void copyObjFields(System.Object source, System.Object target, bool isDeepCopy = false)
    {
        // Shallow mode copies references as they are. For arrays, the target must be an array at
        // least as long as the source and able to hold its elements. For other objects, every
        // instance field of the source's runtime type, public or not, is read from source and
        // written to target, so target must be of that type or derive from it, otherwise SetValue
        // throws. Private fields declared on base classes are not in the GetFields result.
        if (isDeepCopy == false)
        {
            Type type = source.GetType();
            if (type.IsArray)
            {
                Array sourceArr = source as Array;
                Array targetArr = target as Array;
                int len = sourceArr.Length;
                for (int i = 0; i < len; i++)
                {
                    System.Object v = sourceArr.GetValue(i);
                    targetArr.SetValue(v, i);
                }
            }
            else
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                foreach (FieldInfo fi in fields)
                {
                    System.Object v = fi.GetValue(source);
                    fi.SetValue(target, v);
                }
            }
        }
        else
        {
            // Deep mode first builds an independent copy with deepCopy, then copies its fields
            // shallowly, so target receives references that nothing else holds. If deepCopy
            // returns null, for instance for a class without a parameterless constructor, the
            // recursive call fails on source.GetType().
            copyObjFields(deepCopy(source), target);
        }

    }
    /// <summary>
    /// Maps each source object already visited to its copy during one deepCopy call, so shared
    /// references stay shared and cycles terminate. It is static and recreated on each call, so
    /// deepCopy calls must not overlap, including calls from other threads.
    /// </summary>
    private static Dictionary<System.Object, System.Object> _deepCopyDic;
    /// <summary>
    /// 深拷贝
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static System.Object deepCopy(System.Object source)
    {
        _deepCopyDic = new Dictionary<object, object>();
        System.Object rs = deepCopyRecursion(source);
        _deepCopyDic.Clear();
        return rs;
    }
    /// <summary>
    /// Dispatches on the runtime type. Null, already-visited objects, value types and strings come
    /// back unchanged. Arrays, lists and classes get new instances filled with recursively copied
    /// elements or fields. A boxed struct is returned as the same box, so reference fields inside a
    /// struct are not copied.
    /// </summary>
    private static System.Object deepCopyRecursion(System.Object source)
    {
        if (source == null)
        {
            return null;
        }
        if (_deepCopyDic.ContainsKey(source))
        {
            return _deepCopyDic[source];
        }
        Type type = source.GetType();
        if (type.IsValueType || type.Equals(typeof(string)))
        {
            return source;
        }
        else if (type.IsArray)
        {
            // Array types expose a constructor that takes the length, so new T[len] is created by
            // reflection. The array is registered in the map before its elements are copied, so an
            // element that leads back to the array receives this new instance.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { typeof(int) });
            Array sourceArr = source as Array;
            int len = sourceArr.Length;
            Array newObj = (Array)cinfo.Invoke(new System.Object[] { len });
            _deepCopyDic.Add(source, newObj);
            for (int i = 0; i < sourceArr.Length; i++)
            {
                newObj.SetValue(deepCopyRecursion(sourceArr.GetValue(i)), i);
            }
            return newObj;
        }
        else if (isIListType(type))
        {
            // Lists are rebuilt through the public parameterless constructor and the type's
            // reflected Add method. The copy is not put into the map, so a list reached twice is
            // copied twice. Arrays never reach this branch because the IsArray check comes first,
            // even though arrays also pass isIListType.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { typeof(int) });
            if (cinfo == null)
                MyLog.LogError("找不到构造函数！");
            Type dataType = type.GetElementType();
            IList sourceArr = source as IList;
            ConstructorInfo cinfo2 = type.GetConstructor(new Type[] { });
            IList newObj =cinfo2.Invoke(new System.Object[] { }) as IList;
            MethodInfo meInfo = type.GetMethod("Add");
            for (int i = 0; i < sourceArr.Count; i++)
            {
                if (sourceArr[i] == null)
                {
                    meInfo.Invoke(newObj, new object[] { null });
                }
                else
                {
                    meInfo.Invoke(newObj, new object[] { deepCopyRecursion(sourceArr[i]) });
                }
            }
            return newObj;
        }
        else if (type.IsClass)
        {
            // Classes need a public parameterless constructor; otherwise null is returned and the
            // field holding this object is null in the copy. The new object is registered before
            // its fields are copied so that self references resolve to it. Private fields of base
            // classes are not listed by GetFields and keep their constructor values.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { });
            if (cinfo == null)
                return null;
            System.Object newObj = cinfo.Invoke(null);
            _deepCopyDic.Add(source, newObj);
            FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < fields.Length; i++)
            {
                object dataV = fields[i].GetValue(source);
                object rs = deepCopyRecursion(dataV);
                fields[i].SetValue(newObj, rs);
            }
            return newObj;
        }
        else
        {
            MyLog.LogError("深度复制:还未处理的类型：" + type);
        }
        return null;
    }
    /// <summary>
    /// Cached classification of one type for the binary format. At most one of isSelfwrType,
    /// isArray, isList or isDictionary is set. When none is set, the type is a plain class whose
    /// public fields are split into selfWRFields, handled by writeObj and readDataByType, and
    /// otherFields, handled by recursion. The CanNotNull flags mark int, float and uint, whose
    /// values carry no leading null-flag byte.
    /// </summary>
    private class DataTypeInfo
    {
        public Type dType;
        public bool isSelfwrType;
        public bool isArray;
        public bool isList;
        public Type elementType;
        public bool isElementCannotNull;
        public bool isDictionary;
        public Type dictionaryKeyType;
        /// <summary>
        /// 是否必填项，不能为空
        /// </summary>
        public bool isCannotNull;

        public FieldInfo[] selfWRFields;
        public bool[] selfWRFieldsCanNotNull;
        public FieldInfo[] otherFields;
        public void init(Type type)
        {
            dType = type;
            isSelfwrType = isSelfWRType(dType);
            isCannotNull = isSelfWRCanNotNullType(dType);
            if (isSelfwrType == false)
            {
                if (type.IsArray)
                {
                    isArray = true;
                    elementType = type.GetElementType();
                    isElementCannotNull = isSelfWRCanNotNullType(elementType);
                }
                else if (isIListType(dType))
                {
                    isList = true;
                    // The element type comes from the first generic argument, so a list type here
                    // must be generic; a non-generic IList has no arguments and the [0] index
                    // throws.
                    elementType = type.GetGenericArguments()[0];
                    isElementCannotNull = isSelfWRCanNotNullType(elementType);
                }
                else if (isDictionaryType(dType))
                {
                    isDictionary = true;
                    dictionaryKeyType = type.GetGenericArguments()[0];
                    elementType = type.GetGenericArguments()[1];
                    isElementCannotNull = isSelfWRCanNotNullType(elementType);
                    // Keys are written without a null flag, which suits value-type keys. Other key
                    // types only produce this error log, and classification continues.
                    if(!dictionaryKeyType.IsValueType)
                    {
                        MyLog.LogError("dictionary key must be value type " + dType.FullName);
                    }
                }
                else
                {
                    // GetFields() lists public fields only, so non-public fields of a plain class
                    // are neither written nor read. The order of fields in the arrays built below
                    // is their order in the stream.
                    FieldInfo[] ifos = dType.GetFields();
                    List<FieldInfo> selfWRFieldsTemp = new List<FieldInfo>();
                    List<bool> selfWRFieldCanNotNullTemp = new List<bool>();
                    List<FieldInfo> otherFieldsTemp = new List<FieldInfo>();
                    for (int i = 0; i < ifos.Length;i++)
                    {
                        FieldInfo fio = ifos[i];
                        if (isSelfWRType(fio.FieldType))
                        {
                            selfWRFieldsTemp.Add(fio);
                            selfWRFieldCanNotNullTemp.Add(isSelfWRCanNotNullType(fio.FieldType));
                        }
                        else
                        {
                            otherFieldsTemp.Add(fio);
                        }
                    }

                    selfWRFields = selfWRFieldsTemp.ToArray();
                    selfWRFieldsCanNotNull = selfWRFieldCanNotNullTemp.ToArray();
                    otherFields = otherFieldsTemp.ToArray();
                }
            }
        }
    }
    /// <summary>
    /// Holds one DataTypeInfo per type; each is built on first use by addDataTypeInfo and never
    /// removed. The same entry serves both reading and writing.
    /// </summary>
    private static Dictionary<Type, DataTypeInfo> __dataTypeInfoCache = new Dictionary<Type, DataTypeInfo>();
    private static DataTypeInfo addDataTypeInfo(Type type)
    {
        if (__dataTypeInfoCache.ContainsKey(type))
        {
            return __dataTypeInfoCache[type];
        }
        DataTypeInfo dataTypeInfo = new DataTypeInfo();
        dataTypeInfo.init(type);
        __dataTypeInfoCache.Add(type, dataTypeInfo);
        return dataTypeInfo;
    }
    /// <summary>
    /// 根据类型写入数据
    /// </summary>
    /// <param name="bw"></param>
    /// <param name="obj"></param>
    public static void writeObjFromType(BinaryWriter bw, System.Object obj)
    {
        // Writes obj according to its runtime type, and obj itself must not be null. Collections
        // get a four-byte count, then a null-flag byte per element (0 for null, 1 otherwise)
        // unless the element type is int, float or uint. Example: a List<string> holding "a" and
        // null is written as count 2, flag 1, length 1, the byte for a, then flag 0.
        Type type = obj.GetType();
        DataTypeInfo dataTypeInfo = addDataTypeInfo(type);
        if (dataTypeInfo.isSelfwrType)
        {
            writeObj(bw, obj);
        }
        else if (dataTypeInfo.isArray)
        {
            Array objArr = obj as Array;
            int len = objArr.Length;
            write(bw, len);
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            for (int i = 0; i < len; i++)
            {
                object v = objArr.GetValue(i);
                // A null element writes 0. Elements of int, float or uint arrays are values and
                // cannot be null, so their missing flag never conflicts with this.
                if (v == null)
                {
                    bw.Write((byte)0);
                }
                else
                {
                    if (!isNotNull)
                    {
                        bw.Write((byte)1);
                    }
                    writeObjFromType(bw, objArr.GetValue(i));
                }
            }
        }
        else if (dataTypeInfo.isList)
        {
            IList objArr = obj as IList;
            int len = objArr.Count;
            write(bw, len);
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            for (int i = 0; i < len; i++)
            {
                object v = objArr[i];
                if (v == null)
                {
                    bw.Write((byte)0);
                }
                else
                {
                    if (!isNotNull)
                    {
                        bw.Write((byte)1);
                    }
                    writeObjFromType(bw, objArr[i]);
                }
            }
        }
        else if (dataTypeInfo.isDictionary)
        {
            IDictionary objDic = obj as IDictionary;
            write(bw, objDic.Count);
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            foreach (DictionaryEntry entry in objDic)
            {
                // The key is written bare, with no null flag, and the reader reads it the same way
                // using dictionaryKeyType.
                writeObjFromType(bw, entry.Key);
                if (entry.Value == null)
                {
                    bw.Write((byte)0);
                }
                else
                {
                    if (!isNotNull)
                    {
                        bw.Write((byte)1);
                    }
                    writeObjFromType(bw, entry.Value);
                }
            }
        }
        else
        {
            // Plain-class layout: first each selfWR field, with a flag byte unless it is int,
            // float or uint, then each other field with a flag byte followed by its recursive
            // encoding. Example: for public int hp = 5 listed before string name = null, the bytes
            // are 05 00 00 00 for hp on a little-endian platform, then 00 for name.
            FieldInfo[] fields = dataTypeInfo.selfWRFields;
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                object v = field.GetValue(obj);
                if (v == null)
                {
                    bw.Write((byte)0);
                }
                else
                {
                    if (!dataTypeInfo.selfWRFieldsCanNotNull[i])
                    {
                        bw.Write((byte)1);
                    }
                    writeObj(bw, v);
                }
            }
            foreach (FieldInfo ifo in dataTypeInfo.otherFields)
            {
                object v = ifo.GetValue(obj);
                if (v == null)
                {
                    bw.Write((byte)0);
                }
                else
                {
                    // Other fields always get flag 1 when present, because no can-not-null
                    // information is kept for them.
                    bw.Write((byte)1);
                    writeObjFromType(bw, v);
                }
            }
        }
    }
    /// <summary>
    /// True only for constructed Nullable&lt;T&gt; types such as int?; plain int or string gives
    /// false.
    /// </summary>
    private bool isNullableType(Type theType)
    {
        bool result = (theType.IsGenericType && theType.GetGenericTypeDefinition().Equals(typeof(System.Nullable<>)));
        return result;
    }
    /// <summary>
    /// Looks up the non-generic IDictionary interface on t by its full name and passes the result
    /// to PreUtil.comparType against null.
    /// </summary>
    private static bool isDictionaryType(Type t)
    {
        Type type = t.GetInterface("System.Collections.IDictionary");
        return !PreUtil.comparType(type, null);
    }
    /// <summary>
    /// Requires both the non-generic IList and ICollection interfaces. Arrays also have both, which
    /// is why callers check IsArray first.
    /// </summary>
    private static bool isIListType(Type t)
    {
        Type type = t.GetInterface("System.Collections.IList");
        Type type2 = t.GetInterface("System.Collections.ICollection");
        return !PreUtil.comparType(type, null) && !PreUtil.comparType(type2, null);
    }
    /// <summary>
    /// 读取数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="br"></param>
    /// <returns></returns>
    public static System.Object readObjFromType(Type type, BinaryReader br)
    {
        // Reads a value of the given type in exactly the layout writeObjFromType produced for it.
        // The type must be the one that was written, because the stream does not record it. A flag
        // byte other than 0 or 1 means the stream is out of step and raises an exception that
        // names the type.
        DataTypeInfo dataTypeInfo = addDataTypeInfo(type);
        if (dataTypeInfo.isArray)
        {
            // The array is allocated at the stored length through the array type's int
            // constructor; a corrupted negative length makes that constructor throw.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { typeof(int) });
            int len = readInt(br);
            Array arr = cinfo.Invoke(new System.Object[] { len }) as Array;
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            for (int i = 0; i < len; i++)
            {
                if (!isNotNull)
                {
                    byte nullFlag = br.ReadByte();
                    if (nullFlag == 0)
                    {
                        arr.SetValue(null, i);
                    }
                    else if (nullFlag == 1)
                    {
                        System.Object rv = readObjFromType(dataTypeInfo.elementType, br);
                        arr.SetValue(rv, i);
                    }
                    else
                    {
                        throw new Exception("null flag error type:" + type.FullName + " nullflag:" + nullFlag);
                    }
                }
                else
                {
                    System.Object rv = readObjFromType(dataTypeInfo.elementType, br);
                    arr.SetValue(rv, i);
                }
            }
            return arr;
        }
        else if (dataTypeInfo.isList)
        {
            Type elementType = dataTypeInfo.elementType;
            // Lists are built empty with the public parameterless constructor and filled through
            // the reflected Add, so the list type needs both.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { });
            MethodInfo funcAdd = type.GetMethod("Add");
            int len = readInt(br);
            ICollection arr = cinfo.Invoke(new System.Object[] { }) as ICollection;
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            for (int i = 0; i < len; i++)
            {
                if (!isNotNull)
                {
                    byte nullFlag = br.ReadByte();
                    if (nullFlag == 0)
                    {
                        funcAdd.Invoke(arr, new object[] { null });
                    }
                    else if (nullFlag == 1)
                    {
                        System.Object rv = readObjFromType(elementType, br);
                        funcAdd.Invoke(arr, new object[] { rv });
                    }
                    else
                    {
                        throw new Exception("null flag error type:" + type.FullName + " nullflag:" + nullFlag);
                    }
                }
                else
                {
                    System.Object rv = readObjFromType(elementType, br);
                   funcAdd.Invoke(arr, new object[] { rv });
                }
            }
            return arr;
        }
        else if (dataTypeInfo.isDictionary)
        {
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { });
            int len = readInt(br);
            IDictionary dic = cinfo.Invoke(new System.Object[] { }) as IDictionary;
            bool isNotNull = dataTypeInfo.isElementCannotNull;
            for (int i = 0; i < len; i++)
            {
                // Each key is read bare, before the value's flag. Because of the dic[key]
                // assignment, a repeated key keeps the last value instead of throwing.
                System.Object key = readObjFromType(dataTypeInfo.dictionaryKeyType, br);
                System.Object rv = null;
                if (!isNotNull)
                {
                    byte nullFlag = br.ReadByte();
                    if (nullFlag == 1)
                    {
                        rv = readObjFromType(dataTypeInfo.elementType, br);
                    }
                    else if (nullFlag != 0)
                    {
                        throw new Exception("null flag error type:" + type.FullName + " nullflag:" + nullFlag);
                    }
                }
                else
                {
                    rv = readObjFromType(dataTypeInfo.elementType, br);
                }
                dic[key] = rv;
            }
            return dic;
        }
        else if (dataTypeInfo.isSelfwrType)
        {
            System.Object reto = readDataByType(br, type);
            return reto;
        }
        else
        {
            // Plain classes need a public parameterless constructor. Their non-public fields are
            // not in the stream and keep whatever that constructor sets.
            ConstructorInfo cinfo = type.GetConstructor(new Type[] { });
            System.Object ctObj = cinfo.Invoke(null);
            FieldInfo[] fields = dataTypeInfo.selfWRFields;
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo ifo = fields[i];
                object rv = null;
                if (!dataTypeInfo.selfWRFieldsCanNotNull[i])
                {
                    byte nullFlag = br.ReadByte();
                    if (nullFlag == 1)
                    {
                        rv = readDataByType(br, ifo.FieldType);
                    }
                    else if (nullFlag == 0)
                    {
                    }
                    else
                    {
                        // The field is still read before throwing so its value can appear in the
                        // message; the exception ends the read either way.
                        rv = readDataByType(br, ifo.FieldType);
                        throw new Exception("null flag error type:" + type.FullName + " nullflag:" + nullFlag + " filedname:" + ifo.Name + " fileType:" + ifo.FieldType.FullName + " value:" + rv);
                    }
                    ifo.SetValue(ctObj, rv);
                }
                else
                {
                    rv = readDataByType(br, ifo.FieldType);
                    ifo.SetValue(ctObj, rv);
                }
            }
            foreach (FieldInfo ifo in dataTypeInfo.otherFields)
            {
                object rv = null;
                byte nullFlag = br.ReadByte();
                if (nullFlag == 1)
                {
                    // Other fields are decoded by their declared type, while the writer used the
                    // object's runtime type, so the two must be equal for the bytes to line up.
                    rv = readObjFromType(ifo.FieldType, br);
                }
                else if (nullFlag == 0)
                {
                }
                else
                {
                    rv = readDataByType(br, ifo.FieldType);
                    throw new Exception("null flag error type:" + type.FullName + " nullflag:" + nullFlag + " filedname:" + ifo.Name + " fileType:" + ifo.FieldType.FullName + " value:" + rv);
                }
                ifo.SetValue(ctObj, rv);
            }
            return ctObj;
        }
    }
    /// <summary>
    /// 根据类型读取
    /// </summary>
    /// <param name="br"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private static System.Object readDataByType(BinaryReader br, Type type)
    {
        // Counterpart of writeObj for the ten supported types; any other type returns null without
        // consuming bytes.
        if (type.Equals(typeof(int)))
        {
            return readInt(br);
        }
        else if (type.Equals(typeof(uint)))
        {
            return readUInt(br);
        }
        else if (type.Equals(typeof(int[])))
        {
            return readIntArr(br);
        }
        else if (type.Equals(typeof(int[][])))
        {
            return readIntArrs(br);
        }
        else if (type.Equals(typeof(float)))
        {
            return readFloat(br);
        }
        else if (type.Equals(typeof(float[])))
        {
            return readFloatArr(br);
        }
        else if (type.Equals(typeof(float[][])))
        {
            return readFloatArrs(br);
        }
        else if (type.Equals(typeof(string)))
        {
            return readStr(br);
        }
        else if (type.Equals(typeof(string[])))
        {
            return readStrArr(br);
        }
        else if (type.Equals(typeof(string[][])))
        {
            return readStrArrs(br);
        }
        return null;
    }
    /// <summary>
    /// Defines the types that writeObj and readDataByType encode directly: int, uint, float and
    /// string, plus their one- and two-level arrays except uint.
    /// </summary>
    private static bool isSelfWRType(Type type)
    {
        if (type.Equals(typeof(int)))
        {
            return true;
        }
        else if (type.Equals(typeof(float)))
        {
            return true;
        }
        else if (type.Equals(typeof(string)))
        {
            return true;
        }
        else if (type.Equals(typeof(uint)))
        {
            return true;
        }
        else if (type.Equals(typeof(string[])))
        {
            return true;
        }
        else if (type.Equals(typeof(int[])))
        {
            return true;
        }
        else if (type.Equals(typeof(int[][])))
        {
            return true;
        }
        else if (type.Equals(typeof(float[])))
        {
            return true;
        }
        else if (type.Equals(typeof(float[][])))
        {
            return true;
        }
        else if (type.Equals(typeof(string[][])))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// These three are value types that are never null, so they are written without a null-flag
    /// byte; the other supported types are references and get one.
    /// </summary>
    private static bool isSelfWRCanNotNullType(Type type)
    {
        if (type.Equals(typeof(int)))
        {
            return true;
        }
        else if (type.Equals(typeof(float)))
        {
            return true;
        }
        else if (type.Equals(typeof(uint)))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Converts a single JSON value text to the requested type. Primitive value types go through
    /// Convert, which parses numbers with the current culture, so 1.5 can fail where the decimal
    /// separator is a comma; Int32 goes through ConvertTry.toInt32 instead. Strings come back
    /// unchanged, quotes included. Arrays and classes are parsed by LitJson's JsonMapper. Value
    /// types not listed, such as enums, Vector3 or int?, are logged and return null.
    /// </summary>
    public static System.Object jsonValueToObject(string json, Type type)
    {
        if (type.IsValueType)
        {
            //为值类型
            if (type.Equals(typeof(System.Boolean)))
                return System.Convert.ToBoolean(json);
            if (type.Equals(typeof(System.Char)))
                return System.Convert.ToChar(json);
            if (type.Equals(typeof(System.Byte)))
                return System.Convert.ToByte(json);
            if (type.Equals(typeof(System.SByte)))
                return System.Convert.ToSByte(json);
            if (type.Equals(typeof(System.Int16)))
                return System.Convert.ToInt16(json);
            if (type.Equals(typeof(System.Int32)))
                return ConvertTry.toInt32(json);
            if (type.Equals(typeof(System.Int64)))
                return System.Convert.ToInt64(json);
            if (type.Equals(typeof(System.UInt16)))
                return System.Convert.ToUInt16(json);
            if (type.Equals(typeof(System.UInt32)))
                return System.Convert.ToUInt32(json);
            if (type.Equals(typeof(System.UInt64)))
                return System.Convert.ToUInt64(json);
            if (type.Equals(typeof(System.Single)))
                return System.Convert.ToSingle(json);
            if (type.Equals(typeof(System.Double)))
                return System.Convert.ToDouble(json);
            if (type.Equals(typeof(System.Decimal)))
                return System.Convert.ToDecimal(json);
            Debug.LogErrorFormat("还未处理转换的值类型：type={0}", type.ToString());
            return null;
        }
        else if (type.Equals(typeof(string)))
        {
            return json;
        }
        else if (type.IsArray)
        {
            return JsonMapper.ToObject(json, type);
        }
        else if (type.IsClass)
        {
            return JsonMapper.ToObject(json, type);
        }
        else
        {
            Debug.LogErrorFormat("�Ҳ���ȷת���� type={0}", type.ToString());
            return null;
        }
    }
    /// <summary>
    /// 根据类型写入数据(int,int[],float,float[],string,string[])
    /// </summary>
    /// <param name="bw"></param>
    /// <param name="obj"></param>
    public static void writeObj(BinaryWriter bw, System.Object obj)
    {
        // Writes only the ten supported types, matching readDataByType. int, uint and float are
        // written as their four BitConverter bytes in platform byte order, and arrays and strings
        // are length-prefixed. Round trips rely on that order matching the little-endian
        // BinaryReader used on read. Any other type throws, and so does null, since no is test
        // matches it.
        if (obj is int)
        {
            bw.Write(BitConverter.GetBytes((int)obj));
        }
        else if (obj is uint)
        {
            bw.Write(BitConverter.GetBytes((uint)obj));
        }
        else if (obj is int[])
        {
            write(bw, obj as int[]);
        }
        else if (obj is int[][])
        {
            write(bw, obj as int[][]);
        }
        else if (obj is float)
        {
            bw.Write(BitConverter.GetBytes((float)obj));
        }
        else if (obj is float[])
        {
            write(bw, obj as float[]);
        }
        else if (obj is float[][])
        {
            write(bw, obj as float[][]);
        }
        else if (obj is string)
        {
            write(bw, obj as string);
        }
        else if (obj is string[])
        {
            write(bw, obj as string[]);
        }
        else if (obj is string[][])
        {
            write(bw, obj as string[][]);
        }
        else
        {
            throw new Exception("undied type :" + obj);
        }
    }
    public static void write(BinaryWriter bw, int v)
    {
        bw.Write(BitConverter.GetBytes(v));
    }
    public static void write(BinaryWriter bw, uint v)
    {
        bw.Write(BitConverter.GetBytes(v));
    }
    public static void write(BinaryWriter bw, float v)
    {
        bw.Write(BitConverter.GetBytes(v));
    }
    public static void write(BinaryWriter bw, byte v)
    {
        bw.Write(v);
    }
    /// <summary>
    /// Writes the bytes raw with no length prefix, so a reader must know the count in advance.
    /// </summary>
    public static void write(BinaryWriter bw, byte[] v)
    {
        bw.Write(v);
    }
    /// <summary>
    /// Layout: a four-byte element count, then four bytes per element, so {7, 8} takes 12 bytes in
    /// all.
    /// </summary>
    public static void write(BinaryWriter bw, int[] arr)
    {
        int len = arr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            bw.Write(BitConverter.GetBytes(arr[i]));
        }
    }
    /// <summary>
    /// Jagged arrays are a count followed by each inner array in the int[] layout; inner arrays
    /// must be non-null.
    /// </summary>
    public static void write(BinaryWriter bw, int[][] arr)
    {
        int len = arr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            write(bw, arr[i]);
        }
    }
    /// <summary>
    /// Writes a four-byte count of UTF-8 bytes, not characters, followed by the bytes; é takes 2
    /// bytes, so it is written as count 2 plus two bytes. This differs from
    /// BinaryWriter.Write(string), which uses a 7-bit encoded length, so only readStr reads it
    /// back. A null str makes GetBytes throw.
    /// </summary>
    public static void write(BinaryWriter bw, string str)
    {
        byte[] strdatas = UTF8Encoding.UTF8.GetBytes(str);
        bw.Write(BitConverter.GetBytes(strdatas.Length));
        bw.Write(strdatas);
    }
    public static void write(BinaryWriter bw, string[] strarr)
    {
        int len = strarr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            write(bw, strarr[i]);
        }
    }
    public static void write(BinaryWriter bw, string[][] strarr)
    {
        int len = strarr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            write(bw, strarr[i]);
        }
    }
    public static void write(BinaryWriter bw, float[] arr)
    {
        int len = arr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            bw.Write(BitConverter.GetBytes(arr[i]));
        }
    }
    public static void write(BinaryWriter bw, float[][] arr)
    {
        int len = arr.Length;
        bw.Write(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            write(bw, arr[i]);
        }
    }
    public static int readInt(BinaryReader br)
    {
        return br.ReadInt32();
    }
    public static uint readUInt(BinaryReader br)
    {
        return br.ReadUInt32();
    }
    /// <summary>
    /// Reads the count, then that many ints. A count larger than the remaining data makes ReadInt32
    /// throw EndOfStreamException, and a negative one makes the allocation throw.
    /// </summary>
    public static int[] readIntArr(BinaryReader br)
    {
        int len = br.ReadInt32();
        int[] arr = new int[len];
        for (int i = 0; i < len; i++)
        {
            arr[i] = br.ReadInt32();
        }
        return arr;
    }
    public static int[][] readIntArrs(BinaryReader br)
    {
        int len = br.ReadInt32();
        int[][] arrs = new int[len][];
        for (int i = 0; i < len; i++)
        {
            arrs[i] = readIntArr(br);
        }
        return arrs;
    }
    public static float readFloat(BinaryReader br)
    {
        return br.ReadSingle();
    }
    public static float[] readFloatArr(BinaryReader br)
    {
        int len = br.ReadInt32();
        float[] arr = new float[len];
        for (int i = 0; i < len; i++)
        {
            arr[i] = br.ReadSingle();
        }
        return arr;
    }
    public static float[][] readFloatArrs(BinaryReader br)
    {
        int len = br.ReadInt32();
        float[][] arrs = new float[len][];
        for (int i = 0; i < len; i++)
        {
            arrs[i] = readFloatArr(br);
        }
        return arrs;
    }
    /// <summary>
    /// ReadBytes returns fewer bytes than requested when the stream ends early, so a truncated
    /// string decodes shorter instead of throwing.
    /// </summary>
    public static string readStr(BinaryReader br)
    {
        int strlen = br.ReadInt32();
        byte[] datas = br.ReadBytes(strlen);
        string str = UTF8Encoding.UTF8.GetString(datas);
        return str;
    }
    public static string[] readStrArr(BinaryReader br)
    {
        int len = br.ReadInt32();
        string[] arr = new string[len];
        for (int i = 0; i < len; i++)
        {
            arr[i] = readStr(br);
        }
        return arr;
    }
    public static string[][] readStrArrs(BinaryReader br)
    {
        int len = br.ReadInt32();
        string[][] arrs = new string[len][];
        for (int i = 0; i < len; i++)
        {
            arrs[i] = readStrArr(br);
        }
        return arrs;
    }
    /// <summary>
    /// 字符串转换成布尔型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool strToBool(string str)
    {
        // Only null, empty, 0 and lowercase false give false; False, no or any other text gives
        // true.
        if (string.IsNullOrEmpty(str) || str == "0" || str == "false")
            return false;
        return true;
    }
    /// <summary>
    /// 字符串转换成Int型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int strToInt(string str)
    {
        // Invalid text such as 1.5 or abc is logged with the offending value, and the exception is
        // rethrown to the caller.
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return 0;
        }
        int rs = 0;
        try
        {
            rs = System.Convert.ToInt32(str);
        }
        catch (Exception e)
        {
            MyLog.LogWarning("config int error:" + str);
            throw e;
        }
        return rs;
    }
    /// <summary>
    /// 字符串转换成整型数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int[] strToIntArr(string str)
    {
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new int[0];
        }
        if (str.Length == 1)
        {
            MyLog.LogNormal("str" + str);
        }
        // Expects a bracketed list: [1,2,3] loses its first and last characters and becomes {1, 2,
        // 3}. An empty body or a lone 0 after stripping yields an empty array, so [] and [0] both
        // give no elements. A one-character input is logged, and then Substring throws because the
        // computed length is negative.
        str = str.Substring(1, str.Length - 2);//去掉首位的[]
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new int[0];
        }
        string[] strs = str.Split(',');
        int[] intArr = new int[strs.Length];
        for (int i = 0; i < intArr.Length; i++)
        {
            try
            {
                // A bad element is logged and left as 0, and parsing continues with the next one.
                intArr[i] = System.Convert.ToInt32(strs[i]);
            }
            catch (Exception e)
            {
               MyLog.LogWarning(str + " init int arr error:" + e.Message);
            }
        }
        return intArr;
    }
    /// <summary>
    /// 将字符串转换成2维整数的数组
    /// </summary>
    /// <param name="str">要转换的字符串</param>
    /// <returns>转换后的二维数组</returns>
    public static int[][] strToIntArrs(string str)
    {
        try
        {
            if (string.IsNullOrEmpty(str) || str == "0")
            {
                return new int[0][];
            }
            str = str.Substring(1, str.Length - 2);
            if (string.IsNullOrEmpty(str) || str == "0")
            {
                return new int[0][];
            }
            string[] strArr;
            // Trace for [[1,2],[3]]: the outer brackets go, leaving [1,2],[3]. That starts with [,
            // so its first and last characters go too, giving 1,2],[3. Replacing ],[ with | yields
            // 1,2|3, which splits into {1,2} and {3}. Braces work the same way, as in [{1,2},{3}].
            if (str.StartsWith("["))
            {
                str = str.Substring(1, str.Length - 2);
                strArr = str.Replace("],[", "|").Split('|');
            }
            else if (str.StartsWith("{"))
            {
                str = str.Substring(1, str.Length - 2);
                strArr = str.Replace("},{", "|").Split('|');
            }
            else
            {
                // A body starting with anything else, such as a flat [1,2], gives an empty result.
                return new int[0][];
            }

            int[][] intArrs = new int[strArr.Length][];
            for (int i = 0; i < intArrs.Length; i++)
            {
                string[] strArr2 = strArr[i].Split(',');
                int[] intArr = new int[strArr2.Length];
                for (int k = 0; k < intArr.Length; k++)
                {
                    try
                    {
                        intArr[k] = Convert.ToInt32(strArr2[k]);
                    }
                    catch (Exception e)
                    {
                        // One bad number discards the whole result, not just its row.
                        MyLog.LogWarning(str + " " + e);
                        return new int[0][];
                    }
                }
                intArrs[i] = intArr;
            }
            return intArrs;
        }
        catch (Exception e)
        {
            // Any other failure, such as a one-character input, is logged with the text and
            // returns an empty array instead of throwing.
            MyLog.LogWarning("convert int[][] text:" + str);
            Debug.LogException(e);
            return new int[0][];
        }

    }
    /// <summary>
    /// 将字符串转换为3维整数数组
    /// </summary>
    /// <param name="str">字符窜</param>
    /// <returns>转换后的三位数组</returns>
    public static int[][][] strToIntArrs3(string str)
    {
        try
        {
            if (string.IsNullOrEmpty(str) || str == "0")
            {
                return new int[0][][];
            }
            str = str.Substring(1, str.Length - 2);
            if (string.IsNullOrEmpty(str) || str == "0")
            {
                return new int[0][][];
            }
            // Newlines are removed first so that blocks written on separate lines still present
            // the ]], separator.
            str = str.Replace("\n", string.Empty);
            // Blocks are separated by ]], which also consumes the two closing brackets of each
            // block, so they are added back to every block except the last. Trace:
            // [[[1],[2]],[[3]]] loses its outer brackets and splits into [[1],[2 and [[3]]. The
            // first becomes [[1],[2]], and strToIntArrs turns the two blocks into {{1},{2}} and
            // {{3}}.
            string[] strArr = str.Split(new string[] { "]]," }, System.StringSplitOptions.RemoveEmptyEntries);
            int[][][] intArrs = new int[strArr.Length][][];

            for (int i = 0; i < intArrs.Length; i++)
            {
                if (i != intArrs.Length - 1)
                {
                    strArr[i] = strArr[i] + "]]";
                }
                int[][] intArr = strToIntArrs(strArr[i]);
                intArrs[i] = intArr;
            }
            return intArrs;
        }
        catch (Exception e)
        {
            MyLog.LogWarning("convert int[][][] text:" + str);
            Debug.LogException(e);
            return new int[0][][];
        }
    }
    /// <summary>
    /// 将字符串转换成float类型
    /// </summary>
    /// <param name="str">字符串</param>
    /// <returns>转换后的float数组</returns>
    public static float strToFloat(string str)
    {
        // Only null, empty and 0 are short-circuited to 0. Convert.ToSingle uses the current
        // culture and throws on invalid text.
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return 0.0f;
        }
        return System.Convert.ToSingle(str);
    }
    /// <summary>
    /// 将字符串转换成float数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float[] strToFloatArr(string str)
    {
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new float[0];
        }
        str = str.Substring(1, str.Length - 2);//去掉首位的[]
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new float[0];
        }
        string[] strs = str.Split(',');
        float[] floatArr = new float[strs.Length];
        for (int i = 0; i < floatArr.Length; i++)
        {
            try
            {
                floatArr[i] = System.Convert.ToSingle(strs[i]);
            }
            catch (Exception e)
            {
                // On the first bad element the array is returned as it stands, so later positions
                // stay 0: [1,x,3] gives {1, 0, 0}.
                MyLog.LogWarning("to float arr Error:" + e.Message);
                return floatArr;
            }
        }
        return floatArr;
    }
    /// <summary>
    /// 字符串转换成2维浮点数组
    /// </summary>
    /// <param name="str">字符串</param>
    /// <returns>转换后的数组</returns>
    public static float[][] strToFloatArrs(string str)
    {
        // Same bracket handling as strToIntArrs, but nothing is caught here, so a bad number
        // propagates to the caller.
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new float[0][];
        }
        str = str.Substring(1, str.Length - 2);
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new float[0][];
        }
        string[] strArr;
        if (str.StartsWith("["))
        {
            str = str.Substring(1, str.Length - 2);
            strArr = str.Replace("],[", "|").Split('|');
        }
        else if (str.StartsWith("{"))
        {
            str = str.Substring(1, str.Length - 2);
            strArr = str.Replace("},{", "|").Split('|');
        }
        else
        {
            return new float[0][];
        }

        float[][] floatArrs = new float[strArr.Length][];
        for (int i = 0; i < floatArrs.Length; i++)
        {
            string[] strArr2 = strArr[i].Split(',');
            float[] floatArr = new float[strArr2.Length];
            for (int k = 0; k < floatArr.Length; k++)
            {
                floatArr[k] = System.Convert.ToSingle(strArr2[k]);
            }
            floatArrs[i] = floatArr;
        }
        return floatArrs;
    }
    public static string strToStr(string str)
    {
        return str;
    }
    /// <summary>
    /// 将字符串转换为字符串数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] strToStrArr(string str)
    {
        // Strips the first and last characters and splits on commas, without trimming or
        // unquoting: [a, b] gives a and a b with a leading space, and quoted items keep their
        // quotes. Unlike strToIntArr, [0] gives one element, 0, rather than an empty array.
        try
        {
            if (string.IsNullOrEmpty(str))
            {
                return new string[0];
            }
            if (str.Length < 2)
            {
                return new string[0];
            }
            str = str.Substring(1, str.Length - 2);

            if (string.IsNullOrEmpty(str))
            {
                return new string[0];
            }
            string[] strs = str.Split(',');
            return strs;
        }
        catch (Exception e)
        {
            MyLog.LogWarning("parse strArr error:" + str);
            return new string[0];
        }
    }
    /// <summary>
    /// 将字符串转换为2维数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[][] strToStrArrs(string str)
    {
        // Same row splitting as strToIntArrs, but cells stay raw strings, so [[a,b],[c]] becomes
        // {{a,b},{c}}.
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new string[0][];
        }
        str = str.Substring(1, str.Length - 2);
        if (string.IsNullOrEmpty(str) || str == "0")
        {
            return new string[0][];
        }
        string[] strArr;
        if (str.StartsWith("["))
        {
            str = str.Substring(1, str.Length - 2);
            strArr = str.Replace("],[", "|").Split('|');
        }
        else if (str.StartsWith("{"))
        {
            str = str.Substring(1, str.Length - 2);
            strArr = str.Replace("},{", "|").Split('|');
        }
        else
        {
            return new string[0][];
        }
        string[][] strArrs = new string[strArr.Length][];
        for (int i = 0; i < strArrs.Length; i++)
        {
            string[] strArr2 = strArr[i].Split(',');
            strArrs[i] = strArr2;
        }
        return strArrs;
    }
    /// <summary>
    /// 将byte数组从串解析为字符串
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string byteArrToStr(byte[] arr)
    {
        // Produces decimal text such as 10,255, rather than hex, so its output is not the format
        // strToByteArr reads.
        return byteTrace(arr);
    }
    /// <summary>
    /// 将字符串转换为byte数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static byte[] strToByteArr(string str)
    {
        // Reads two hex digits per byte: 0aff gives {10, 255}. A trailing odd character is
        // ignored, and a non-hex digit makes Convert.ToByte throw.
        int len = str.Length / 2;
        byte[] rs = new byte[len];
        for (int i = 0; i < len; i++)
        {
            rs[i] = System.Convert.ToByte(str.Substring(i * 2, 2), 16);
        }
        return rs;
    }
    /// <summary>
    /// Returns the public instance properties of T, or null if Activator.CreateInstance fails for
    /// T. The created object is not used otherwise; any exception is swallowed.
    /// </summary>
    private static PropertyInfo[] getPropertyInfoArray<T>()
    {
        PropertyInfo[] props = null;
        try
        {
            Type type = typeof(T);
            object obj = Activator.CreateInstance(type);
            props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
        }
        catch (Exception e)
        {
        }
        return props;
    }
    /// <summary>
    /// Reads the whole file into memory and passes its bytes to the byte-array overload.
    /// </summary>
    private string getFileMD5(string path)
    {
        byte[] datas = File.ReadAllBytes(path);
        return getFileMD5(datas);
    }
    /// <summary>
    /// Returns the bytes as lowercase hexadecimal, two characters each, without hashing: {10, 255}
    /// gives 0aff, which strToByteArr turns back into the same bytes.
    /// </summary>
    private string getFileMD5(byte[] datas)
    {
        StringBuilder _BuilderResult = new StringBuilder();
        for (int i = 0; i < datas.Length; i++)
        {
            _BuilderResult.Append(datas[i].ToString("x2"));
        }

        return _BuilderResult.ToString();
    }
    /// <summary>
    /// Prefixes that convertPlatformUrl adds to local paths. They are public and mutable, so
    /// changing them affects later calls.
    /// </summary>
    public static string _fileUrlHead = "file://";
    public static string _androidFileUrlHead = "jar:file://";
    public static string convertPlatformUrl(string fp)
    {
        if (fp.StartsWith("http:") || fp.StartsWith("https:"))
            return fp;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (!fp.StartsWith(_fileUrlHead))
            {
                fp = _fileUrlHead + fp;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (!fp.StartsWith(_androidFileUrlHead))
            {
                fp = _androidFileUrlHead + fp;
            }
        }
        return fp;
    }
}
