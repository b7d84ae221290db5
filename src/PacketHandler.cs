using System.Collections.Generic;

using UnityEngine;



/// <summary>A handler of the reply to an op: the op's api name and the reply's body.</summary>
public delegate void postcallback(string opcode, string result);

/// <summary>
/// Opcode-to-callback registry; HttpUtils dispatches replies through it by api name.
/// </summary>
public class PacketHandler

{



    #region opCode Handle



    static Dictionary<string, List<postcallback>> handleTable = new Dictionary<string, List<postcallback>>();



    /// <summary>

    /// add the listener

    /// </summary>

    /// <param name="opcode"></param>

    /// <param name="handler"></param>

    public static void addOpCode(string opcode, postcallback handler)

    {

        if (handleTable.ContainsKey(opcode))

        {

            // The same handler can be registered twice and is then called twice.
            handleTable[opcode].Add(handler);

        }

        else

        {

            List<postcallback> list = new List<postcallback>();

            list.Add(handler);

            handleTable.Add(opcode, list);

        }

    }



    public static void addOpCode(string[] opcodes, postcallback handler)

    {

        foreach (string op in opcodes)

        {

            addOpCode(op, handler);

        }

    }



    public static void removeOpCode(string opcode, postcallback handler)

    {

        if (handleTable.ContainsKey(opcode))

        {

            List<postcallback> list = handleTable[opcode];

            if (list.Contains(handler))

                list.Remove(handler);

            // Removes the key once its last handler is gone, so the table never holds empty lists.
            if (list.Count == 0)

                handleTable.Remove(opcode);

        }

    }



    public static void removeOpCode(string[] opcodes, postcallback handler)

    {

        foreach (string op in opcodes)

        {

            removeOpCode(op, handler);

        }

    }



    public static void clearOpCode(string opcode)

    {

        handleTable.Remove(opcode);

    }



    /// <summary>

    /// send the opcode and result

    /// </summary>

    /// <param name="opcode"></param>

    /// <param name="result"></param>

    public static void sendOpCode(string opcode, string result)

    {

        List<postcallback> list;

        // TryGetValue throws on a null opcode.
        handleTable.TryGetValue(opcode, out list);



        if (list != null)

        {

            // The list is copied first, so a handler may add or remove handlers for this opcode
            // while it runs without disturbing this loop.
            foreach (postcallback pb in list.ToArray())

            {

                // A failing handler is logged and the remaining handlers still run.
                try

                {

                    pb(opcode, result);

                }

                catch (System.Exception e)

                {

                    Debug.LogError("opcode=" + opcode + "\n" + e);

                }

            }

        }



    }





    /// <summary>

    /// send the opcode

    /// </summary>

    /// <param name="opcode"></param>

    public static void sendOpCode(string opcode)

    {

        sendOpCode(opcode, null);

    }





    #endregion



}
