/*
 * Generic holder for five public lists of T, each created empty; the type parameter K is used by
 * none of its members.
 */
using System.Collections.Generic;


namespace Common
{
    public class Communicationcs<T, K>
    {

        public List<T> simMaPos = new List<T>();
        public List<T> simCurPos = new List<T>();
        public List<T> simWorkPos = new List<T>();
        public List<T> simDisPos = new List<T>();
        public List<T> simSpMionitor = new List<T>();
    }
}
