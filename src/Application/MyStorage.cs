/*
 * Stores and reads string settings in one SimpleStorage group, keyed by the name of a Value enum
 * member.
 */
using System;

using PerpetualEngine.Storage;

namespace DorlaTor.Application
{
    public class MyStorage
    {
        private SimpleStorage storage;

        public MyStorage()
        {
            this.storage = SimpleStorage.EditGroup("appdwr");
        }

        public enum Value
        {
            Country,
            CountryNotifications,
            Language
        }

  

        public void Put(Value value, String s)
        {
            // Keys are member names, so renaming a member hides values saved under the old name.
            this.storage.Put(value.ToString(), s);
        }


        public string Get(Value value)
        {
            return this.storage.Get(value.ToString());
        }
    }
}
