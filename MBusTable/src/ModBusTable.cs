/*
 * Keeps an ordered in-memory list of Modbus register descriptions (ModBusTableElement) and moves
 * their values between that list and a device through a ModBus driver object. Callers fill the
 * list with addElement and change values locally with setElementValue. They then push values with
 * writeRegister or writeGroup, or pull them with readRegister, readGroup or readPacketData.
 * Outgoing values are encoded into register-order bytes by getValueBytes and its helpers. Incoming
 * bytes and values set by code both go through setValue, which decodes by the element's type and
 * stores the result plus a display string. The shared liveReading flag decides whether an
 * element's live or configuration slot is used, and the driver's fourBytesRegister flag is set
 * before transfers to match the element type.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using ModBusDriver;

/// <summary>
/// Before using the modbus table you first need to fill it up with data (addElement method).
/// Modbus parameters are importent for modbus communication (in ModBusDriver project).
/// Then reading from and/or writing to modbus (readGroup, writeGroup, readRegister, writeRegister)
/// </summary>

namespace MBusTable
{
    /// <summary>
    /// Modbus table class.
    /// </summary>
    public class ModBusTable
    {
        /// <summary>
        /// Reads through the current driver on every access, so replacing the driver with the
        /// modbus setter also changes which float settings the conversions below use. Code below
        /// assigns floatHiLoOrder through this property, which C# only allows for a class, so such
        /// assignments change the object that modbusParameter returns rather than a copy.
        /// </summary>
        private ModBusParameter _modbusParameter { get { return _modBus.modbusParameter; } }
        /// <summary>
        /// Driver used for all transfers. Its errorMessage is copied into this table's message
        /// after a failed read or write, and its fourBytesRegister flag is set here before
        /// transfers.
        /// </summary>
        private ModBus _modBus;
        /// <summary>
        /// Ordered list of ModBusTableElement objects. Lookups scan it from the front and return
        /// the first match, so with duplicate names or addresses the earlier element wins.
        /// readGroup and writeGroup also rely on a group's elements sitting next to each other in
        /// this order.
        /// </summary>
        private ArrayList _modBusTableArray = new ArrayList();
        /// <summary>
        /// Set by readRegister, by writeRegister's conversion and driver failures, by writeGroup's
        /// conversion failures and by parseGroup's failed read. Nothing resets it after a success,
        /// so it can still hold an earlier message.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// A collection representing modbus table itself.
        /// </summary>
        public ArrayList modbusTable
        {
            // Exposes the list itself, not a copy, so callers that add or remove items change what
            // every lookup and group operation sees.
            get
            {
                return _modBusTableArray;
            }
            set
            {
                // Replacing the list drops every element added so far; later lookups scan only the
                // new list.
                _modBusTableArray = value;
            }
        }

        /// <summary>
        /// Selects which of an element's two slots is in use. True makes setValue write
        /// valueLive/valueStringLive and getValueBytes read valueLive; false uses the CFG pair
        /// instead.
        /// </summary>
        public bool liveReading { get; set; }

        /// <summary>
        /// Modbus table costructor.
        /// </summary>
        public ModBusTable( ModBusParameter modbusParameter, ArrayList modbusTable)
        {
           // The driver is built from the given parameters, and the caller's ArrayList is stored
           // as it is, so the table and the caller share one list.
           _modBus = new ModBus(modbusParameter);
            _modBusTableArray = modbusTable;
            liveReading = false;
        }

        /// <summary>
        /// Swapping the driver also swaps the parameters read through _modbusParameter.
        /// fourBytesRegister is set on whichever driver is current when a transfer starts.
        /// </summary>
        public ModBus modbus
        {
            get
            {
                return _modBus;
            }
            set
            {
                _modBus = value;
            }
        }


        public string errorMessage
        {
            get
            {
                return _errorMessage;
            }
        }

        /// <summary>
        /// Returns modbus table element for a given register address.
        /// </summary>
        /// <param name="register">Register address.</param>
        /// <returns>Return null if register cannot be found.</returns>
        public ModBusTableElement getElement(ushort register)
        {
            // Linear scan from the front; the first element with this address is returned. If the
            // list holds an item that is not a ModBusTableElement, the cast made by foreach throws
            // and the catch reports not found. A null list is reported the same way.
            try
            {
                foreach (ModBusTableElement element in _modBusTableArray)
                {
                    if (element.address == register)
                        return element;
                
                }
            }
            catch(Exception e)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Same scan by registerName using ordinal string equality. A null name matches only an
        /// element whose name is also null.
        /// </summary>
        public ModBusTableElement getElement(string name)
        {
            try
            {
                foreach (ModBusTableElement element in _modBusTableArray)
                {
                    if (element.registerName == name)
                        return element;
                }
            }
            catch (Exception e)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Returns current value of modbus table element for given reegister address.
        /// </summary>
        /// <param name="register">Register address.</param>
        /// <returns>Return null if register cannot be found.</returns>
        public object getElementValue(ushort register)
        {

            // Always returns the configuration value valueCFG, whatever liveReading is set to.
            // Both an unknown register and an element whose value failed conversion give null.
            ModBusTableElement element;
            if((element = getElement( register)) == null)
                return null;
            return element.valueCFG;    
        }

        /// <summary>
        /// Returns current value of modbus table element for given register address.
        /// </summary>
        /// <param name="name">Register name.</param>
        /// <returns>Return null if register cannot be found.</returns>
        public object getElementValue(string name)
        {

            // Like the address overload, the configuration slot is returned regardless of
            // liveReading.
            ModBusTableElement element;
            if ((element = getElement( name)) == null)
                return null;
            return element.valueCFG;
        }

        /// <summary>
        /// Sets a value for modbus table element (without actualy sending it to modbus module). If you want to actually
        /// send it to modbus module(via COM or TCP), then you afterwards need to call writeGroup or writeRegister method.
        /// </summary>
        /// <param name="name">Modbus table element register name.</param>
        /// <param name="value">A value that needs to be set.</param>
        public void setElementValue(string name, Object value)
        {
            // The new element made here is replaced at once by the lookup result. An unknown name
            // leaves the table untouched and sets no message.
            ModBusTableElement element = new ModBusTableElement();
            element = getElement(name);
            if (element != null)
            {
                // setValue converts the value by the element's valueType and writes it into the
                // slot chosen by liveReading. The element is a reference type, so it changes in
                // place. The remove and insert put the same object back at the same index, which
                // keeps the list order that group operations depend on.
                int index = _modBusTableArray.IndexOf(element);
                element = setValue(element, value);

                _modBusTableArray.RemoveAt(index);
                _modBusTableArray.Insert(index, element);
            }
        }


        /// <summary>
        /// Sets a value for modbus table element (without actualy sending it to modbus module). If you want to actually
        /// send it to modbus module(via COM or TCP), then you afterwards need to call writeGroup or writeRegister method.
        /// </summary>
        /// <param name="registerAddr">Modbus table element register address.</param>
        /// <param name="value">A value that needs to be set.</param>
        public void setElementValue(ushort registerAddr, Object value)
        {
            // Address-based twin of the name overload; an unknown address is ignored.
            ModBusTableElement element = new ModBusTableElement();
            element = getElement(registerAddr);
            if (element != null)
                
            {
                int index = _modBusTableArray.IndexOf(element);
                element = setValue(element, value);

                _modBusTableArray.RemoveAt(index);
                _modBusTableArray.Insert(index, element);
            }
        }


        /// <summary>
        /// Precondition: the element must already be in the list. Otherwise IndexOf gives -1 and
        /// RemoveAt throws ArgumentOutOfRangeException after setValue has already changed the
        /// element. parseGroup calls this with the raw register bytes of each element.
        /// </summary>
        public void setElementValue(ModBusTableElement element, Object value)
        {
            int index = _modBusTableArray.IndexOf(element);
            element = setValue(element, value);

            _modBusTableArray.RemoveAt(index);
            _modBusTableArray.Insert(index, element);
        }

        /// <summary>
        /// Precondition: the name must exist. getElement returns null for an unknown name, and the
        /// assignment then throws NullReferenceException. Only the type changes; stored values and
        /// display strings are not reconverted.
        /// </summary>
        public void setElementType(String registerName, ModbusValueType type)
        {
            ModBusTableElement element = getElement(registerName);
            element.valueType = type;
        }

        /// <summary>
        /// Returns group representing given register adress.
        /// </summary>
        /// <param name="register">Register adress.</param>
        /// <returns>Returns null if group is not found.</returns>
        public string getGroup(ushort register)
        {
            // Null means no element has this address, but an element whose group is itself null
            // also returns null, so the two cases look alike.
            ModBusTableElement element = getElement(register);
            if (element == null)
                return null;
            return element.group;
        }

        /// <summary>
        /// Reads modbus table element (one register) current value from modbus module.
        /// </summary>
        /// <param name="name">Register's  name in modbus table.</param>
        /// <returns>True if read is successful, false otherwise.</returns>
        public bool readRegister(string name)
        {
            ModBusTableElement element = new ModBusTableElement();
            element = getElement(name);
            if (element == null)
            {
                _errorMessage = "Cannot find element in modbus table with " + name + " name.";
                return false;
            }

            byte[] received;
            // Both branches read numberOfBytes/2 registers from the element's address, e.g. 2 for
            // a 4-byte INT32 or FLOAT. They differ only in the fourBytesRegister value, which
            // stays set on the driver after the call.
            if (element.valueType == ModbusValueType.FLOAT)
            {
                _modBus.fourBytesRegister = _modbusParameter.floatFourByteRegister;
                received = _modBus.readForGroup(element.address, (ushort)(element.numberOfBytes/2));
                
            }
            else
            {
                _modBus.fourBytesRegister = false;
                received = _modBus.readForGroup(element.address, (ushort)(element.numberOfBytes/2));
            }
          

            // A null reply means the driver failed; its own message is copied over.
            if (received == null)
            {
                _errorMessage = _modBus.errorMessage;
                return false;
            }

            // The raw bytes go through setValue, which decodes them by valueType into the slot
            // chosen by liveReading. The element changes in place, so the list needs no update.
            // The method still returns true when decoding fails; the slot is then null.
            element = setValue(element, received);
            return true;
        }


        /// <summary>
        /// Writes one element's current value (valueLive when liveReading, else valueCFG) to the
        /// device. An unknown name returns false without touching errorMessage.
        /// </summary>
        public bool writeRegister(string name)
        {
            ModBusTableElement element = new ModBusTableElement();
            element = getElement(name);
            if (element == null)
                return false;

            // getValueBytes gives null for a null value, an unknown type, or a value that will not
            // convert or does not fit the register size.
            byte[] toWrite= getValueBytes(element); 
            if (toWrite == null)
            {
                _errorMessage = "Cannot convert the value of " + name + " for writing.";
                return false;
            }

            if (element.valueType == ModbusValueType.FLOAT)
            {
                ushort numberOfReg = 0;
                // With four-byte float registers one register carries a whole float, so a 4-byte
                // FLOAT is 1 register. Otherwise it is 2 registers of two bytes each.
                if(_modbusParameter.floatFourByteRegister)
                    numberOfReg= (ushort)(element.numberOfBytes/4);
                else
                    numberOfReg = (ushort)(element.numberOfBytes/2);

                _modBus.fourBytesRegister = _modbusParameter.floatFourByteRegister;
                if (!_modBus.writeMultipleRegisters(element.address, numberOfReg, toWrite))
                {
                    _errorMessage = _modBus.errorMessage;
                    return false;
                }
                return true; 
            }
            else
            {
                _modBus.fourBytesRegister = false;

                // Non-float types are sent as numberOfBytes/2 registers: 1 for INT16, 2 for INT32,
                // 8 for a 16-byte string.
                if (!_modBus.writeMultipleRegisters(element.address, Convert.ToUInt16(element.numberOfBytes/2), toWrite))
                {
                    _errorMessage = _modBus.errorMessage;
                    return false;
                }

                return true; 
            }
        }

        /// <summary>
        /// Reads all elements of modbus table that are part of packet.
        /// </summary>
        /// <param name="address">Starting address of a packet.</param>
        /// <returns>True if read is successful, false otherwise.</returns>
        public bool readPacketData(ushort address)
        {
            // Reads with a register count of 1 and packet type 0. parseGroup then remaps the start
            // used for element lookups through setRegistersPacketData.
            _modBus.fourBytesRegister = false;
            return parseGroup(address,1);
        }

        /// <summary>
        /// startFrom is passed on as the register count of the read. type matters only when the
        /// address is 601 in setRegistersPacketData.
        /// </summary>
        public bool readPacketData(ushort address, ushort startFrom, int type)
        {
            bool status;
            // For address 703 the float word order is forced to high-first for the duration of the
            // read, and the previous setting is put back afterwards. The setting lives on the
            // shared parameter object, so other code using it during the read sees the forced
            // value.
            bool hiLoOld = _modbusParameter.floatHiLoOrder;
            _modBus.fourBytesRegister = false;
            if(address == 703)
                _modbusParameter.floatHiLoOrder = true;
            
            status = parseGroup(address, startFrom, type);

            if(address == 703)
                _modbusParameter.floatHiLoOrder = hiLoOld;

            return status;
        }

        /// <summary>
        /// Reads all elements from modbus table that are part of a group.
        /// </summary>
        /// <param name="group">Group that needs to be read.</param>
        /// <returns>True if read is successful, false otherwise.</returns>
        public bool readGroup(string group)
        {
            // Totals one run of elements with the given group name, then reads it with a single
            // parseGroup call. The run ends at the first non-member after a member, so group
            // members must be adjacent in the list, and a later run of the same group is not read.
            // Returns false when no element has the group.
            ushort startRegister = 0;
            ushort numberOfReg = 0;
            foreach (ModBusTableElement element in _modBusTableArray)
            {
                if (element.group == group)
                {
                    // 0 stands for "no start yet", so the first member's address becomes the start
                    // of the read.
                    if (startRegister == 0)
                        startRegister = element.address;
                    
                    if(element.valueType == ModbusValueType.FLOAT)
                    {
                        // For FLOAT the count is the offset from the start doubled plus 2, e.g.
                        // start 200 and a float at 202 give 2*2+2 = 6 registers. The driver flag
                        // follows the type of the last member seen.
                        numberOfReg = (ushort)((element.address - startRegister) * 2 + 2);
                        _modBus.fourBytesRegister = _modbusParameter.floatFourByteRegister;
                    }
                    else
                    {
                        // Other types add the member's own register count to its offset: an INT16
                        // at 100 then an INT32 at 101 give (101-100)+4/2 = 3. The count comes from
                        // the last member, so members are expected in rising address order.
                        numberOfReg = (ushort)((element.address - startRegister) + element.numberOfBytes/2);

                        _modBus.fourBytesRegister = false;
                    }
                }
                else if (numberOfReg != 0)
                {
                    // Reached at the first element outside the group once at least one member was
                    // seen. The run is read and the scan stops here.
                    if (!parseGroup(startRegister, numberOfReg))
                        return false;
                    return true;
                }
            }

            // A run that lasts to the end of the list is read here; an empty run means the group
            // was not found.
            if (numberOfReg != 0)
            {
                if (!parseGroup(startRegister, numberOfReg))
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Reads all elements from modbus table that are within given range.
        /// </summary>
        /// <param name="startRegister">Starting address.</param>
        /// <param name="numberOfReg">Number of registers.</param>
        /// <returns>True if read is successful, false otherwise.</returns>
        private bool parseGroup(ushort startRegister, ushort numberOfReg)
        {
            // Type 0 selects the default branch for address 601 in setRegistersPacketData.
            return parseGroup(startRegister, numberOfReg, 0);
        }

        /// <summary>
        /// Reads numberOfReg registers from startRegister, then walks the reply element by element.
        /// Each element gets numberOfBytes bytes of the buffer, stored through setElementValue.
        /// Lookups go by register address, so every address reached while walking must belong to an
        /// element. A gap returns false, with the elements before it already updated.
        /// </summary>
        private bool parseGroup(ushort startRegister, ushort numberOfReg, int type)
        {
            ushort registerAddress = startRegister;
            int positionInRecvBuffer = 0;

            byte[] recBuffer = _modBus.readForGroup(startRegister, numberOfReg);
            // The address and count are remapped after the read has already used the original
            // values. Only registerAddress, which drives the element lookups below, uses the
            // remapped start. fourBytesRegister is also reset to false here, after the read:
            // readPacketData resets it before.
            setRegistersPacketData(ref registerAddress, ref numberOfReg, type);

            if (recBuffer == null)
            {
                _errorMessage = _modBus.errorMessage;
                return false;
            }

            // Ends when the consumed bytes equal the reply length, so the elements found must add
            // up to exactly the bytes received.
            while (positionInRecvBuffer != recBuffer.Length)
            {
                ModBusTableElement element = getElement(registerAddress);

                if (element == null)
                {
                    return false;
                }

                // Copies numberOfBytes bytes from the current buffer position. With a 2-byte
                // element at 100 and a 4-byte one at 101, a 6-byte reply gives bytes 0-1 to the
                // first and bytes 2-5 to the second.
                byte [] toSet = new byte[element.numberOfBytes];
                int j = 0;
                for (int i = positionInRecvBuffer; i < positionInRecvBuffer + element.numberOfBytes; i++)
                {
                    toSet[j] = recBuffer[i];
                    j++;
                }
                setElementValue(element, toSet);

                // Both branches consume numberOfBytes from the buffer; only the address step
                // differs. A FLOAT moves the address by numberOfBytes/4, one register per 4-byte
                // float, while other types move by numberOfBytes/2. A 4-byte INT32 at 300 is
                // followed by an element at 302, but a FLOAT at 300 by one at 301.
                if(element.valueType == ModbusValueType.FLOAT)
                {
                    positionInRecvBuffer += element.numberOfBytes;
                    registerAddress += (ushort)(element.numberOfBytes/4);
                }
                else
                {
                    positionInRecvBuffer += element.numberOfBytes;
                    registerAddress += (ushort)(element.numberOfBytes/2);
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a requested packet address onto a start address and, for some ranges, a register
        /// count. The checks run in sequence on the same variable, but every target address is
        /// above 921, the highest value any check tests, so at most one mapping applies. Addresses
        /// that match no check are left as given.
        /// </summary>
        private void setRegistersPacketData(ref ushort address, ref ushort numberOfRegisters, int type)
        {

            _modBus.fourBytesRegister = false;

            // Any address from 101 through 407 maps to one block of 120 registers; 426 through 495
            // map to another of 125.
            if (address > 100 && address <= 407)
            {
                address = 44001;
                numberOfRegisters = 120;
               
            }

            if (address >= 426 && address <= 495)
            {
                address = 54000;
                numberOfRegisters = 125;
            }

            // 601 is the only address whose target depends on type: 1 selects 47000, any other
            // value 46000. The count is left as passed.
            if (address == 601)
            {
                if (type == 1)
                    address = 47000; 
                else
                    address = 46000;
            }

            if (address == 602)
            {
                address = 47002;

            }

            if (address == 611)
            {
                address = 48000;
            }

            // The whole range 801 through 921 shares one start address, so lookups for all of them
            // begin at the same element.
            if( address >= 801 && address <= 921)
                address = 46200;

             if (address == 703)
                 address = 45300;

             // 411 and 421 share a block of 44. 412-414 and 422-424 share a start with 415 and 425
             // but differ in count, 114 against 100.
             if (address == 411 || address == 421)
             {
                 address = 45023;
                 numberOfRegisters = 44;

             }

            if(address >= 412 && address <= 414 || address >= 422 && address <= 424)
            {
                address = 45067;
                numberOfRegisters = 114;
            }

             if (address == 415 || address == 425)
             {
                 address = 45067;
                 numberOfRegisters = 100;

             }
        }

        /// <summary>
        /// Writes all elements from modbus table that are the part of given group.
        /// </summary>
        /// <param name="group">Group that needs to be written.</param>
        /// <returns>True if write is successful, false otherwise.</returns>
        public bool writeGroup(string group)
        {
            // Builds one multiple-register write from the first adjacent run of group members,
            // packing their encoded bytes back to back. Members with Permission.NONE are skipped
            // but do not end the run. As in readGroup, the run ends at the first non-member.
            // Returns false when the group has no writable member or a value fails to convert.
            ushort startRegister = 0;
            ushort numberOfReg = 0;
            // Fixed 256-byte buffer. A run whose encoded bytes exceed it makes Buffer.BlockCopy
            // throw ArgumentException.
            byte[] buffer = new byte[256];
            ushort position = 0;
            // first means the start element's bytes are already packed but its register count
            // still has to be set below. It is cleared once that count is taken.
            bool first = true;
            bool isFloat = false;

            foreach (ModBusTableElement element in _modBusTableArray)
            {
                if (element.group == group)
                {
                    if (element.permission != Permission.NONE)
                    {
                        // The first writable member sets the start address and is encoded at
                        // offset 0. Its count is set in the type branch that follows.
                        if (startRegister == 0)
                        {
                            first = true;
                            startRegister = element.address;

                            byte[] regValueBytes = getValueBytes(element);
                            if (regValueBytes == null)
                            {
                                _errorMessage = "Cannot convert the value of " + element.registerName + " for writing.";
                                return false;
                            }
                            Buffer.BlockCopy(regValueBytes, 0, buffer, 0, element.numberOfBytes);

                            position += element.numberOfBytes;
                        }

                        if(element.valueType == ModbusValueType.FLOAT)
                        {
                            isFloat = true;
                            _modBus.fourBytesRegister = _modbusParameter.floatFourByteRegister;
                            if (first)
                            {
                                first = false;
                                // Start element: a 4-byte FLOAT counts as 1 register here. The
                                // count is doubled at send time when floats are not four-byte
                                // registers.
                                numberOfReg = (ushort)(element.numberOfBytes/4);
                            }
                            else
                            {
                                // Later floats count their offset from the start plus one register
                                // per 4 bytes, e.g. floats at 300 and 301 give (301-300)+1 = 2,
                                // sent as 4 registers without four-byte float registers. The bytes
                                // are appended right after those already packed.
                                numberOfReg = (ushort)((element.address - startRegister) + element.numberOfBytes/4);

                                //dodati selektovani element u buffer koji se salje, i to odma po paketu koji je vec stavljen
                                byte[] regValueBytes = getValueBytes(element);
                                if (regValueBytes == null)
                                {
                                    _errorMessage = "Cannot convert the value of " + element.registerName + " for writing.";
                                    return false;
                                }
                                Buffer.BlockCopy(regValueBytes, 0, buffer, position, element.numberOfBytes);
                               

                                position += element.numberOfBytes;
                            }
                        }
                        else
                        {
                            isFloat = false;
                            _modBus.fourBytesRegister = false;
                            if (!first)
                            {
                                // Later non-float members count their offset plus their own
                                // register count, e.g. an INT16 at 10 and an INT32 at 11 give
                                // (11-10)+2 = 3 registers and 6 packed bytes.
                                numberOfReg =(ushort)((element.address - startRegister) + element.numberOfBytes/2);

                                //dodati selektovani element u buffer koji se salje, i to odma po paketu koji je vec stavljen
                                byte[] regValueBytes = getValueBytes(element);
                                if (regValueBytes == null)
                                {
                                    _errorMessage = "Cannot convert the value of " + element.registerName + " for writing.";
                                    return false;
                                }
                                Buffer.BlockCopy(regValueBytes, 0, buffer, position, element.numberOfBytes);
                              

                                position += element.numberOfBytes;
                            }
                            else
                            {
                                // Start element that is not a float: its bytes are already packed,
                                // so only the count is set here, e.g. 1 for an INT16.
                                numberOfReg = (ushort)(element.numberOfBytes/2);
                                first = false;
                            }
                        }
                    
                    }
                }
                else if (numberOfReg != 0)
                {
                    // isFloat holds the type of the last member processed. The doubling applies
                    // when the run ends on a FLOAT and the parameters do not use four-byte float
                    // registers.
                    if (!_modbusParameter.floatFourByteRegister)
                    {
                        if (isFloat)
                            numberOfReg *= 2;
                    }

                    // The whole 256-byte buffer is passed along with the register count. A failed
                    // write returns false and leaves errorMessage as it was.
                    if (!_modBus.writeMultipleRegisters(startRegister, numberOfReg, buffer))
                        return false;
                    return true;
                }
            }

            // A run that reaches the end of the list is sent here, with the same float doubling.
            if (numberOfReg != 0)
            {
                if (!_modbusParameter.floatFourByteRegister)
                {
                    if (isFloat )
                        numberOfReg *= 2;
                }

                if (!_modBus.writeMultipleRegisters(startRegister, numberOfReg, buffer))
                    return false;

                return true; 
            }
            // No writable member of the group was found.
            return false;
        }

        private void addToWriteGroup(ModBusTableElement element, ref byte [] buffer, ushort position)
        {
            byte[] regValueBytes = getValueBytes(element);
        }


        /// <summary>
        /// Encodes an element's current value (valueLive if liveReading, else valueCFG) into the
        /// bytes sent to the device. Integers come out high byte first. FIXED types are scaled by
        /// 10^n before conversion, so 12.34 at UINT16_FIXED2 becomes 1234 and the bytes 04 D2.
        /// </summary>
        private byte [] getValueBytes(ModBusTableElement element)
        {
            object value;
            if (liveReading)
                value = element.valueLive;
            else
                value = element.valueCFG;

            // setValue holds a value that failed its conversion as null; it is not sent as 0.
            if (value == null)
                return null;

            switch (element.valueType)
            {
                case ModbusValueType.INT16:
                    return valueBytesInt16(value);

                case ModbusValueType.INT16_FIXED1:
                    // The scaled decimal is handed to Convert.ToInt16, which rounds to the nearest
                    // integer, so 12.345 at FIXED2 becomes 1235 (1234.5 rounds to even 1234). A
                    // value out of range gives null, and the write fails.
                    return valueBytesInt16(Convert.ToDecimal(value) * 10);

                case ModbusValueType.INT16_FIXED2:
                    return valueBytesInt16(Convert.ToDecimal(value) * 100);

                case ModbusValueType.INT16_FIXED3:
                    return valueBytesInt16(Convert.ToDecimal(value) * 1000);

                case ModbusValueType.INT16_FIXED4:
                    return valueBytesInt16(Convert.ToDecimal(value) * 10000);

                case ModbusValueType.INT16_FIXED5:
                    return valueBytesInt16(Convert.ToDecimal(value) * 100000);

                case ModbusValueType.UINT16:
                    return valueBytesUInt16(value);

                case ModbusValueType.UINT16_FIXED1:
                    return valueBytesUInt16(Convert.ToDecimal(value) * 10 );

                case ModbusValueType.UINT16_FIXED2:
                    return valueBytesUInt16(Convert.ToDecimal(value) * 100);

                case ModbusValueType.UINT16_FIXED3:
                    return valueBytesUInt16(Convert.ToDecimal(value) * 1000);

                case ModbusValueType.UINT16_FIXED4:
                    return valueBytesUInt16(Convert.ToDecimal(value) * 10000);

                case ModbusValueType.UINT16_FIXED5:
                    return valueBytesUInt16(Convert.ToDecimal(value) * 100000);

                // DATE and TIME are sent as plain 32-bit numbers, so the value must be a number or
                // numeric text such as 93005. Formatted text containing ':' or '/' does not
                // convert and gives null.
                case ModbusValueType.INT32:
                case ModbusValueType.DATE:
                case ModbusValueType.TIME:
                    return valueBytesInt32(value);

                case ModbusValueType.INT32_FIXED1:
                    return valueBytesInt32(Convert.ToDecimal(value) * 10);

                case ModbusValueType.INT32_FIXED2:
                    return valueBytesInt32(Convert.ToDecimal(value) * 100);

                case ModbusValueType.INT32_FIXED3:
                    return valueBytesInt32(Convert.ToDecimal(value) * 1000);

                case ModbusValueType.INT32_FIXED4:
                    return valueBytesInt32(Convert.ToDecimal(value) * 10000);

                case ModbusValueType.INT32_FIXED5:
                    return valueBytesInt32(Convert.ToDecimal(value) * 100000);

                case ModbusValueType.INT32_FIXED6:
                    return valueBytesInt32(Convert.ToDecimal(value) * 1000000);

                case ModbusValueType.INT32_FIXED7:
                    return valueBytesInt32(Convert.ToDecimal(value) * 10000000);

                case ModbusValueType.INT32_FIXED8:
                    return valueBytesInt32(Convert.ToDecimal(value) * 100000000);

                case ModbusValueType.INT32_FIXED9:
                    return valueBytesInt32(Convert.ToDecimal(value) * 1000000000);

                case ModbusValueType.UINT32:
                    return valueBytesUInt32(value);

                case ModbusValueType.UINT32_FIXED1:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 10);

                case ModbusValueType.UINT32_FIXED2:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 100);

                case ModbusValueType.UINT32_FIXED3:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 1000);

                case ModbusValueType.UINT32_FIXED4:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 10000);

                case ModbusValueType.UINT32_FIXED5:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 100000);

                case ModbusValueType.UINT32_FIXED6:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 1000000);

                case ModbusValueType.UINT32_FIXED7:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 10000000);

                case ModbusValueType.UINT32_FIXED8:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 100000000);

                case ModbusValueType.UINT32_FIXED9:
                    return valueBytesUInt32(Convert.ToDecimal(value) * 1000000000);

                // For strings the number is the fixed byte length; the S variants also swap each
                // byte pair.
                case ModbusValueType.STRING4:
                    return valueBytesString(value, 4, false);
        
                 case ModbusValueType.STRING8:
                    return valueBytesString(value, 8, false);
        
                case ModbusValueType.STRING10:
                    return valueBytesString(value, 10, false);

                case ModbusValueType.STRING12:
                    return valueBytesString(value, 12, false);

                case ModbusValueType.STRING16:
                    return valueBytesString(value, 16, false);

                case ModbusValueType.STRING20:
                    return valueBytesString(value, 20, false);

                case ModbusValueType.STRING8S:
                    return valueBytesString(value, 8, true);

                case ModbusValueType.STRING16S:
                    return valueBytesString(value, 16, true);

                case ModbusValueType.STRING20S:
                    return valueBytesString(value, 20, true);

                case ModbusValueType.FLOAT:
                {
                    byte[] conversion;
                    byte[] writeValueBytes = new byte[4];

                    try
                    {
                        conversion = BitConverter.GetBytes(Convert.ToSingle(value));

                        // On a little-endian host BitConverter gives the float's bytes lowest
                        // first. High-low order reverses them fully, so 1.0f (0x3F800000) goes out
                        // as 3F 80 00 00. Otherwise the low 16-bit word goes first, each word high
                        // byte first, giving 00 00 3F 80. setValue undoes either order.
                        if (_modbusParameter.floatHiLoOrder)
                        {
                            writeValueBytes[0] = conversion[3];
                            writeValueBytes[1] = conversion[2];
                            writeValueBytes[2] = conversion[1];
                            writeValueBytes[3] = conversion[0];
                        }
                        else
                        {
                            writeValueBytes[0] = conversion[1];
                            writeValueBytes[1] = conversion[0];
                            writeValueBytes[2] = conversion[3];
                            writeValueBytes[3] = conversion[2];
                        }
                    }
                    catch (Exception e)
                    {
                        return null;
                    }
                    return writeValueBytes;
                }

                default:
                    return null;
            }
        }

        /// <summary>
        /// Fits a string into a fixed number of bytes: the UTF-8 bytes go to the front and the rest
        /// stay zero, so "AB" in 4 bytes is 41 42 00 00. Text longer than stringLength bytes makes
        /// BlockCopy throw, with multi-byte characters counted at their full UTF-8 length. A value
        /// that is not a string fails the cast. Both give null.
        /// </summary>
        private byte[] valueBytesString(Object value, int stringLength, bool isSwapped)
        {
            byte[] conv= new byte[stringLength];
            byte[] convSwapped = new byte[stringLength];

            try
            {
                byte[] tempConv = System.Text.Encoding.UTF8.GetBytes((String)value);
                Buffer.BlockCopy(tempConv, 0, conv, 0, tempConv.Length);

                // Swapping exchanges each byte pair, so 41 42 00 00 becomes 42 41 00 00. It needs
                // an even length, which 8, 16 and 20 are.
                if (isSwapped)
                {
                    for (int i = 0; i < stringLength; i += 2)
                    {
                        convSwapped[i] = conv[i + 1];
                        convSwapped[i + 1] = conv[i];
                    }
                }

            }
            catch (Exception e)
            {
                return null;
            }

            if (isSwapped)
                return convSwapped;
            else
                return conv;
        }

        private byte[] valueBytesUInt16(Object value)
        {
            byte[] conv;
            byte[] toSet = new byte[2];
            try
            {
                   // Register order is high byte first. A value that cannot be converted,
                   // including one out of range, gives null, and the write fails.
                   conv= BitConverter.GetBytes(Convert.ToUInt16(value));
                   toSet[0] = conv[1];
                   toSet[1] = conv[0];
            }
            catch(Exception e)
            {
                return null;
            }
            return toSet;
        }

        private byte[] valueBytesInt16(Object value)
        {
            byte[] conv;
            byte[] toSet = new byte[2];
            try
            {
                // Same layout as valueBytesUInt16: 0x1234 is sent as 12 34, and -2 as FF FE.
                conv = BitConverter.GetBytes(Convert.ToInt16(value));
                toSet[0] = conv[1];
                toSet[1] = conv[0];
            }
            catch (Exception e)
            {
                return null;
            }
            return toSet;
        }

        private byte[] valueBytesInt32(Object value)
        {
            byte[] conv;
            byte[] toSet = new byte[4];
            try
            {
                // Four bytes, most significant first: 0x01020304 becomes 01 02 03 04.
                conv = BitConverter.GetBytes(Convert.ToInt32(value));
                toSet[0] = conv[3];
                toSet[1] = conv[2];
                toSet[2] = conv[1];
                toSet[3] = conv[0];
            }
            catch (Exception e)
            {
                return null;
            }
            return toSet;
 
        }

        private byte[] valueBytesUInt32(Object value)
        {
            byte[] conv;
            byte[] toSet = new byte[4];

            try
            {
                // Same ordering as valueBytesInt32 but for unsigned values. A negative or
                // too-large value makes Convert.ToUInt32 throw and gives null.
                conv = BitConverter.GetBytes(Convert.ToUInt32(value));
                toSet[0] = conv[3];
                toSet[1] = conv[2];
                toSet[2] = conv[1];
                toSet[3] = conv[0];
            }
            catch (Exception e)
            {
                return null;
            }
            return toSet;
        }

       // ********************************** set method
        public ModBusTableElement setValue(ModBusTableElement element, Object value)
        {
            // Central decoder for both bytes read from the device and values set by code. A byte[]
            // is decoded by valueType; anything else is converted to the type's .NET form. The
            // result and a display string go into the slot chosen by liveReading, and on failure
            // that slot becomes null with an empty string. The element passed in is changed and
            // also returned.
            switch (element.valueType)
            {
                case ModbusValueType.INT16:
                    return setInt16(element, value, true);

                case ModbusValueType.INT16_FIXED1:
                    return setFixed(element, value, 1, true, true);

                case ModbusValueType.INT16_FIXED2:
                    return setFixed(element, value, 2, true, true);

                case ModbusValueType.INT16_FIXED3:
                    return setFixed(element, value, 3, true, true);

                case ModbusValueType.INT16_FIXED4:
                    return setFixed(element, value, 4, true, true);

                case ModbusValueType.INT16_FIXED5:
                    return setFixed(element, value, 5, true, true);

                case ModbusValueType.UINT16:
                    return setInt16(element, value, false);

                case ModbusValueType.UINT16_FIXED1:
                    return setFixed(element, value, 1, false, true);

                case ModbusValueType.UINT16_FIXED2:
                    return setFixed(element, value, 2, false, true);

                case ModbusValueType.UINT16_FIXED3:
                    return setFixed(element, value, 3, false, true);

                case ModbusValueType.UINT16_FIXED4:
                    return setFixed(element, value, 4, false, true);

                case ModbusValueType.UINT16_FIXED5:
                    return setFixed(element, value, 5, false, true);

                case ModbusValueType.INT32:
                    return setInt32(element, value, true);

                case ModbusValueType.INT32_FIXED1:
                    return setFixed(element, value, 1, true, false);

                case ModbusValueType.INT32_FIXED2:
                    return setFixed(element, value, 2, true, false);

                case ModbusValueType.INT32_FIXED3:
                    return setFixed(element, value, 3, true, false);

                case ModbusValueType.INT32_FIXED4:
                    return setFixed(element, value, 4, true, false);

                case ModbusValueType.INT32_FIXED5:
                    return setFixed(element, value, 5, true, false);

                case ModbusValueType.INT32_FIXED6:
                    return setFixed(element, value, 6, true, false);

                case ModbusValueType.INT32_FIXED7:
                    return setFixed(element, value, 7, true, false);

                case ModbusValueType.INT32_FIXED8:
                    return setFixed(element, value, 8, true, false);

                case ModbusValueType.INT32_FIXED9:
                    return setFixed(element, value, 9, true, false);

                case ModbusValueType.UINT32:
                    return setInt32(element, value, false);

                case ModbusValueType.UINT32_FIXED1:
                    return setFixed(element, value, 1, false, false);

                case ModbusValueType.UINT32_FIXED2:
                    return setFixed(element, value, 2, false, false);

                case ModbusValueType.UINT32_FIXED3:
                    return setFixed(element, value, 3, false, false);

                case ModbusValueType.UINT32_FIXED4:
                    return setFixed(element, value, 4, false, false);

                case ModbusValueType.UINT32_FIXED5:
                    return setFixed(element, value, 5, false, false);

                case ModbusValueType.UINT32_FIXED6:
                    return setFixed(element, value, 6, false, false);

                case ModbusValueType.UINT32_FIXED7:
                    return setFixed(element, value, 7, false, false);

                case ModbusValueType.UINT32_FIXED8:
                    return setFixed(element, value, 8, false, false);

                case ModbusValueType.UINT32_FIXED9:
                    return setFixed(element, value, 9, false, false);

                case ModbusValueType.STRING4:
                case ModbusValueType.STRING8:
                case ModbusValueType.STRING8S:
                case ModbusValueType.STRING10:
                case ModbusValueType.STRING12:
                case ModbusValueType.STRING16:
                case ModbusValueType.STRING16S:
                case ModbusValueType.STRING20:
                case ModbusValueType.STRING20S:

                    try
                    {
                        // A value that is not a byte array is stored as its string form. It is not
                        // trimmed to the type's length here; only getValueBytes checks the size
                        // when sending.
                        if (value is byte[])
                        {
                            byte[] received = (byte[])value;
                            // The swapped types come back with each byte pair exchanged, as
                            // valueBytesString writes them, so the pairs are exchanged back.
                            if (element.valueType == ModbusValueType.STRING8S || element.valueType == ModbusValueType.STRING16S || element.valueType == ModbusValueType.STRING20S)
                            {
                                // The pair swap assumes an even byte count. An odd reply length
                                // indexes past the end, and the catch then nulls the slot.
                                received = new byte[received.Length];
                                for (int i = 0; i < received.Length; i += 2)
                                {
                                    received[i] = ((byte[])value)[i + 1];
                                    received[i + 1] = ((byte[])value)[i];
                                }
                            }
                            // Decoded as UTF-8 and cut at the first zero byte, so 41 42 00 00
                            // gives "AB" and the zero padding added by valueBytesString is
                            // dropped.
                            value = System.Text.Encoding.UTF8.GetString(received).Split(new char[1] { '\0' }) [0];
                        }
                        else
                            value = Convert.ToString(value);
                    }
                    catch (Exception e)
                    {
                        // A failure empties only the active slot; the other slot keeps its earlier
                        // value.
                        if (liveReading)
                        {
                            element.valueLive = null;
                            element.valueStringLive = "";
                        }
                        else
                        {
                            element.valueCFG = null;
                            element.valueStringCFG = "";
                        }
                        return element;
                    }

                    if (liveReading)
                    {
                        element.valueLive = value;
                        element.valueStringLive = Convert.ToString(value);
                    }
                    else
                    {
                        element.valueCFG = value;
                        element.valueStringCFG = Convert.ToString(value);
                    }
                    return element;

                case ModbusValueType.FLOAT:
                    try
                    {
                        // The bytes are reordered back into host order using the same two layouts
                        // getValueBytes writes, then reinterpreted as a float.
                        if(value is byte[])
                        {
                            byte[] conversion = new byte[4];
                            if (_modbusParameter.floatHiLoOrder)
                            {
                                conversion[0] = ((byte[])value)[3];
                                conversion[1] = ((byte[])value)[2];
                                conversion[2] = ((byte[])value)[1];
                                conversion[3] = ((byte[])value)[0];
                            }
                            else
                            {
                                conversion[0] = ((byte[])value)[1];
                                conversion[1] = ((byte[])value)[0];
                                conversion[2] = ((byte[])value)[3];
                                conversion[3] = ((byte[])value)[2];
                            }

                            value = BitConverter.ToSingle(conversion, 0);
                            // floatDecimals rounds the decoded float to that many decimals.
                            // addElement gives FLOAT elements 4 by default, so 1.234567 is stored
                            // as 1.2346.
                            if(element.floatDecimals != 0)
                                value = Convert.ToSingle(Math.Round(Convert.ToSingle(value), element.floatDecimals));
                        }
                        else
                        {
                            // A value set by code goes through the same rounding. Math.Round
                            // accepts at most 15 decimals, so a larger floatDecimals throws and
                            // the slot becomes null.
                            if (element.floatDecimals != 0)
                                value = Convert.ToSingle(Math.Round(Convert.ToSingle(value), element.floatDecimals));
                            else
                                value = Convert.ToSingle(value);
                        }
                    }
                    catch (Exception e)
                    {
                        if (liveReading)
                        {
                            element.valueLive = null;
                            element.valueStringLive = "";
                        }
                        else
                        {
                            element.valueCFG = null;
                            element.valueStringCFG = "";
                        }

                        return element; 
                    }
                    // The slot holds a float (Single) here, which getValueBytes turns back into
                    // bytes with Convert.ToSingle.
                    if (liveReading)
                    {
                        element.valueLive = value;
                    }
                    else
                    {
                        element.valueCFG = value;
                    }

                    // The display format keeps exactly floatDecimals decimals: with 2 it is
                    // "{0:0.00}" and 3.1 shows as "3.10". With 0 it shows up to eight decimals and
                    // drops trailing zeros.
                    string format = "{0:0.";

                    if (element.floatDecimals != 0)
                    {
                        for (int i = 0; i < element.floatDecimals; i++)
                        {
                            format += '0';
                        }
                        format += '}';
                    }
                    else
                        format += "########}";

                    if (liveReading)
                    {
                        element.valueStringLive = String.Format(format, value);
                    }
                    else
                    {
                        element.valueStringCFG = String.Format(format, value);
                    }
                    return element;

                case ModbusValueType.DATE:
                    String day = "";
                    String month = "";
                    String year = "";
                    try
                    {
                        if(value is byte[])
                        {
                            // setInt32 decodes the four bytes as unsigned and stores the number
                            // and its plain string in the active slot. The slot is then read back
                            // and reformatted: a raw 31524 is padded to "031524" and becomes
                            // "03/15/2024".
                            ModBusTableElement tempElement = setInt32(element, value, false);

                            // The device holds MMDDYY (the program writes SYSTEM_DATE so): the text keeps
                            // that order, month first, and its readers parse it so.
                            if (liveReading)
                            {
                                if (tempElement.valueLive == null)
                                    return element;

                                element.valueStringLive = String.Format("{0:000000}", element.valueLive);
                                month = element.valueStringLive.Substring(0, 2);
                                day = element.valueStringLive.Substring(2, 2);
                                year = "20" + element.valueStringLive.Substring(4, 2);
                                element.valueStringLive = month + "/" + day + "/" + year;
                            }
                            else
                            {
                                if (tempElement.valueCFG == null)
                                    return element;
                                element.valueStringCFG = String.Format("{0:000000}", element.valueCFG);
                                month = element.valueStringCFG.Substring(0, 2);
                                day = element.valueStringCFG.Substring(2, 2);
                                year = "20" + element.valueStringCFG.Substring(4, 2);
                                element.valueStringCFG = month + "/" + day + "/" + year;
                            }
                        }
                        else
                        {
                            // A value set by code is stored unchanged, and the display string
                            // keeps whatever it held before.
                            if (liveReading)
                            {
                                element.valueLive = value;
                            }
                            else
                            {
                                element.valueCFG = value;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (liveReading)
                        {
                            element.valueLive = null;
                            element.valueStringLive = "";
                        }
                        else
                        {
                            element.valueCFG = null;
                            element.valueStringCFG = "";
                        }
                        return element;
                    }
        
                    return element;

                case ModbusValueType.TIME:
                    String hour = "";
                    String minute = "";
                    String second = "";
                    try
                    {
                        if (value is byte[])
                        {
                            ModBusTableElement tempElement = setInt32(element, value, false);

                            if (liveReading)
                            {
                                if (tempElement.valueLive == null)
                                    return element;

                                // A raw 93005 is padded to "093005" and shown as "09:30:05". A
                                // null from setInt32 returns the element as setInt32 left it.
                                element.valueStringLive = String.Format("{0:000000}", element.valueLive);
                                hour = element.valueStringLive.Substring(0, 2);
                                minute = element.valueStringLive.Substring(2, 2);
                                second = element.valueStringLive.Substring(4, 2);
                                element.valueStringLive = hour + ":" + minute + ":" + second;
                            }
                            else
                            {
                                if (tempElement.valueCFG == null)
                                    return element;
                                element.valueStringCFG = String.Format("{0:000000}", element.valueCFG);
                                hour = element.valueStringCFG.Substring(0, 2);
                                minute = element.valueStringCFG.Substring(2, 2);
                                second = element.valueStringCFG.Substring(4, 2);
                                element.valueStringCFG = hour + ":" + minute + ":" + second;
                            }
                        }
                        else
                        {
                            // As for DATE, a value set by code is stored as given, without
                            // touching the display string.
                            if (liveReading)
                            {
                                element.valueLive = value;
                            }
                            else
                            {
                                element.valueCFG = value;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (liveReading)
                        {
                            element.valueLive = null;
                            element.valueStringLive = "";
                        }
                        else
                        {
                            element.valueCFG = null;
                            element.valueStringCFG = "";
                        }
                        return element;
                    }
                    return element;

                // An unknown type clears both slots and both display strings. The other failure
                // paths clear only the active slot.
                default:
                    element.valueCFG = null;
                    element.valueStringCFG = "";
                    element.valueLive = null;
                    element.valueStringLive = "";
                    return element;
            }
        }

        /// <summary>
        /// Turns raw fixed-point register counts, or a value set by code, into a decimal with the
        /// given number of decimals. Raw bytes are decoded first by setInt16 or setInt32. Those
        /// leave the raw integer and its string in the active slot until they are overwritten
        /// below.
        /// </summary>
        private ModBusTableElement setFixed(ModBusTableElement element, Object value, ushort decimals, bool isSigned, bool is2Bytes)
        {
            ModBusTableElement temp;
            try
            {

                if (value is byte[])
                {
                    if (is2Bytes)
                        temp = setInt16(element, value, isSigned);
                    else
                        temp = setInt32(element, value, isSigned);

                    if (liveReading)
                    {
                        if (temp.valueLive == null)
                            return element;
                        // Raw register counts are divided by 10^decimals: a raw 1234 with decimals
                        // 2 becomes 12.34m. A failed raw decode leaves the element unchanged apart
                        // from the null set by setInt16/setInt32.
                        value = Convert.ToDecimal(temp.valueLive) / (decimal)Math.Pow(10, decimals);
                    }
                    else
                    {
                        if (temp.valueCFG == null)
                            return element;
                        value = Convert.ToDecimal(temp.valueCFG) / (decimal)Math.Pow(10, decimals);
                    }
                }
            }
            catch (Exception e)
            {
                if (liveReading)
                {
                    element.valueLive = null;
                    element.valueStringLive = "";
                }
                else
                {
                    element.valueCFG = null;
                    element.valueStringCFG = "";
                }
                return element;
            }

            // A value set by code that does not convert to decimal is stored as 0m, whereas a
            // failure on raw bytes gives null. Text is parsed with the current culture, so the
            // decimal separator follows it.
            decimal toDisplay = 0;

            try
            {
                toDisplay = Convert.ToDecimal(value);
            }
            catch (Exception e)
            {
                toDisplay = 0;
            }

            // The slot holds a decimal here, e.g. 12.34m. getValueBytes multiplies it back by
            // 10^decimals to get the register count 1234.
            if (liveReading)
            {
                element.valueLive = toDisplay;
            }
            else
            {
                element.valueCFG = toDisplay;
            }
            // Fixed-point values always show exactly that many decimals, e.g. "{0:0.000}" for
            // decimals 3, so 1.2m shows as "1.200".
            string format = "{0:0.";
            
            for (int i = 0; i < decimals; i++)
            {
                format += '0';
            }
            format += '}';

            if (liveReading)
            {
                element.valueStringLive = String.Format(format, element.valueLive);
            }
            else
            {
                element.valueStringCFG = String.Format(format, element.valueCFG);
            }
            return element;
        }

        /// <summary>
        /// Decodes two register bytes high byte first, or converts a value set by code, into short
        /// or ushort. Bytes 01 02 give 258; FF FE give -2 signed or 65534 unsigned. A value set by
        /// code that is out of range throws in Convert, and the active slot becomes null.
        /// </summary>
        private ModBusTableElement setInt16(ModBusTableElement element, Object value, bool isSigned)
        {
            try
            {
                if (value is byte[])
                {
                    byte[] conversion = new byte[2];

                    // Only the first two bytes are used. A shorter array throws and is treated as
                    // a failed conversion.
                    conversion[0] = ((byte[])value)[1];
                    conversion[1] = ((byte[])value)[0];

                    if (isSigned)
                        value = BitConverter.ToInt16(conversion, 0);
                    else
                        value = BitConverter.ToUInt16(conversion, 0);


                }
                else
                {
                    if (isSigned)
                        value = Convert.ToInt16(value);
                    else
                        value = Convert.ToUInt16(value);
                }
            }
            catch (Exception e)
            {
                if (liveReading)
                {
                    element.valueLive = null;
                    element.valueStringLive = "";
                }
                else
                {
                    element.valueCFG = null;
                    element.valueStringCFG = "";
                }
                return element;
            }
            if (liveReading)
            {
                element.valueLive = value;
                element.valueStringLive = value.ToString();
            }
            else
            {
                element.valueCFG = value;
                element.valueStringCFG = value.ToString();
            }
            return element;
        }

        /// <summary>
        /// Four bytes, most significant first, into int or uint: 00 00 01 00 gives 256, and FF FF
        /// FF FF gives -1 signed or 4294967295 unsigned. DATE and TIME use the unsigned form.
        /// </summary>
        private ModBusTableElement setInt32(ModBusTableElement element, Object value, bool isSigned)
        {
            try
            {
                if (value is byte[])
                {
                    byte[] conversion = new byte[4];

                    conversion[0] = ((byte[])value)[3];
                    conversion[1] = ((byte[])value)[2];
                    conversion[2] = ((byte[])value)[1];
                    conversion[3] = ((byte[])value)[0];

                    if (isSigned)
                        value = BitConverter.ToInt32(conversion, 0);
                    else
                        value = BitConverter.ToUInt32(conversion, 0);


                }
                else
                {
                    if (isSigned)
                        value = Convert.ToInt32(value);
                    else
                        value = Convert.ToUInt32(value);
                }
            }
            catch (Exception e)
            {
                if (liveReading)
                {
                    element.valueLive = null;
                    element.valueStringLive = "";
                }
                else
                {
                    element.valueCFG = null;
                    element.valueStringCFG = "";
                }
                return element;
            }

            if (liveReading)
            {
                element.valueLive = value;
                element.valueStringLive = value.ToString();
            }
            else
            {
                element.valueCFG = value;
                element.valueStringCFG = value.ToString();
            }
            return element;
        }

        //********************************** add methods
            public void addElement(string registerName, ushort address, ushort numberOfBytes, ModbusValueType valueType, Permission permission, string group, Object value,  bool isCFG)
            {
                ushort defaultDecimals = 0;

                // FLOAT elements added without an explicit floatDecimals get 4 decimals. Every
                // other type gets 0.
                if (valueType == ModbusValueType.FLOAT)
                    defaultDecimals = 4;

                addElement(registerName, address, numberOfBytes, valueType, permission, group, value, isCFG, null, null, defaultDecimals);
            }

            /// <summary>
            /// Explicit floatDecimals overload. Passing 0 turns off the rounding setValue applies
            /// to FLOAT values.
            /// </summary>
            public void addElement(string registerName, ushort address, ushort numberOfBytes, ModbusValueType valueType, Permission permission, string group, Object value, bool isCFG, ushort floatDecimals)
            {
                addElement(registerName, address, numberOfBytes, valueType, permission, group, value, isCFG, null, null, floatDecimals);
            }

            /// <summary>
            /// Explicit bounds with the default decimals. The bounds are only stored; nothing in
            /// this class compares values against them.
            /// </summary>
            public void addElement(string registerName, ushort address, ushort numberOfBytes, ModbusValueType valueType, Permission permission, string group, Object value, bool isCFG, Object min, Object max)
            {
                ushort defaultDecimals = 0;

                if (valueType == ModbusValueType.FLOAT)
                    defaultDecimals = 4;

                addElement(registerName, address, numberOfBytes, valueType, permission, group, value, isCFG, min, max, defaultDecimals);
            }

            /// <summary>
            /// Every overload ends here. The element is built with both slots holding the same
            /// initial value, then setValue runs once per slot, so each gets its converted value
            /// and display string. For example, value 12.3 for UINT16_FIXED1 leaves 12.3m and
            /// "12.3" in both.
            /// </summary>
            public void addElement(string registerName, ushort address, ushort numberOfBytes, ModbusValueType valueType, Permission permission, string group, Object value, bool isCFG, Object min, Object max, ushort floatDecimals)
            {
                ModBusTableElement element = new ModBusTableElement();
                element.registerName = registerName;
                element.address = address;
                element.numberOfBytes = numberOfBytes;
                element.permission = permission;
                element.group = group;
                element.valueCFG = value;
                element.valueLive = value;
                element.valueType = valueType;
                element.valueStringCFG = "";
                element.valueStringLive = "";
                element.floatDecimals = floatDecimals;

                // Both min and max must be given, or the type's default range from setMinMax is
                // used and any single given bound is ignored.
                if (min == null || max == null)
                    setMinMax(ref element);
                else
                {
                    element.valueMin = min;
                    element.valueMax = max;
                }

                element.isCFG = isCFG;

                // liveReading is forced to true and then false around the two calls, and stays
                // false afterwards whatever it was before.
                liveReading = true;
                element = setValue(element, value);
                liveReading = false;
                element = setValue(element, value);
               
                // Appended at the end, so list order is call order, which readGroup, writeGroup
                // and parseGroup's walk depend on. A duplicate name or address is not rejected.
                _modBusTableArray.Add(element);
            }

            /// <summary>
            /// Fills default bounds from the type. Integer types get their .NET range, FIXED types
            /// that range divided by 10^n (INT16_FIXED1: -3276.8m to 3276.7m), and strings 0 to
            /// their byte length. Except for UINT32, unsigned types store min as a boxed int 0
            /// while max is a ushort or decimal, so the two bounds can differ in boxed type.
            /// </summary>
            private void setMinMax(ref ModBusTableElement element)
            {
                switch (element.valueType)
                { 
                    case ModbusValueType.INT16:
                        element.valueMin = (short)Int16.MinValue;
                        element.valueMax = (short)Int16.MaxValue;
                        break;

                    case ModbusValueType.INT16_FIXED1:
                        element.valueMin = Convert.ToDecimal((short)Int16.MinValue) / 10;
                        element.valueMax = Convert.ToDecimal((short)Int16.MaxValue) / 10; 
                        break;

                    case ModbusValueType.INT16_FIXED2:
                        element.valueMin = Convert.ToDecimal((short)Int16.MinValue) / 100;
                        element.valueMax = Convert.ToDecimal((short)Int16.MaxValue) / 100; 
                        break;

                    case ModbusValueType.INT16_FIXED3:
                        element.valueMin = Convert.ToDecimal((short)Int16.MinValue) / 1000;
                        element.valueMax = Convert.ToDecimal((short)Int16.MaxValue) / 1000; 
                        break;

                    case ModbusValueType.INT16_FIXED4:
                        element.valueMin = Convert.ToDecimal((short)Int16.MinValue) / 10000;
                        element.valueMax = Convert.ToDecimal((short)Int16.MaxValue) / 10000;
                        break;

                    case ModbusValueType.INT16_FIXED5:
                        element.valueMin = Convert.ToDecimal((short)Int16.MinValue) / 100000;
                        element.valueMax = Convert.ToDecimal((short)Int16.MaxValue) / 100000;
                        break;

                    case ModbusValueType.UINT16:
                        element.valueMin = 0;
                        element.valueMax = (ushort)UInt16.MaxValue;
                        break;

                    case ModbusValueType.UINT16_FIXED1:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((ushort)UInt16.MaxValue) / 10;
                        break;

                    case ModbusValueType.UINT16_FIXED2:
                element.valueMin = 0;
                element.valueMax = Convert.ToDecimal((ushort)UInt16.MaxValue) / 100;
                break;

            case ModbusValueType.UINT16_FIXED3:
                element.valueMin = 0;
                element.valueMax = Convert.ToDecimal((ushort)UInt16.MaxValue) / 1000;
                break;

            case ModbusValueType.UINT16_FIXED4:
                element.valueMin = 0;
                element.valueMax = Convert.ToDecimal((ushort)UInt16.MaxValue) / 10000;
                break;

            case ModbusValueType.UINT16_FIXED5:
                element.valueMin = 0;
                element.valueMax = Convert.ToDecimal((ushort)UInt16.MaxValue) / 100000;
                break; 
                    case ModbusValueType.INT32:
                        element.valueMin = (int)Int32.MinValue;
                        element.valueMax = (int)Int32.MaxValue;
                        break;

                    case ModbusValueType.INT32_FIXED1:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 10;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 10;
                        break;

                    case ModbusValueType.INT32_FIXED2:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 100;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 100;
                        break;

                    case ModbusValueType.INT32_FIXED3:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 1000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 1000;
                        break;

                    case ModbusValueType.INT32_FIXED4:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 10000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 10000;
                        break;

                    case ModbusValueType.INT32_FIXED5:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 100000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 100000;
                        break;

                    case ModbusValueType.INT32_FIXED6:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 1000000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 1000000;
                        break;

                    case ModbusValueType.INT32_FIXED7:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 10000000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 10000000;
                        break;

                    case ModbusValueType.INT32_FIXED8:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 100000000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 100000000;
                        break;

                    case ModbusValueType.INT32_FIXED9:
                        element.valueMin = Convert.ToDecimal((int)Int32.MinValue) / 1000000000;
                        element.valueMax = Convert.ToDecimal((int)Int32.MaxValue) / 1000000000;
                        break;

                    case ModbusValueType.UINT32:
                        element.valueMin = (uint)UInt32.MinValue;
                        element.valueMax = (uint)UInt32.MaxValue;
                        break;

                    // UINT32_FIXED1 max is 4294967295/10 = 429496729.5m; each further decimal
                    // divides by 10 again.
                    case ModbusValueType.UINT32_FIXED1:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 10;
                        break;

                    case ModbusValueType.UINT32_FIXED2:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 100;
                        break;

                    case ModbusValueType.UINT32_FIXED3:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 1000;
                        break;

                    case ModbusValueType.UINT32_FIXED4:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 10000;
                        break;

                    case ModbusValueType.UINT32_FIXED5:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 100000;
                        break;

                    case ModbusValueType.UINT32_FIXED6:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 1000000;
                        break;

                    case ModbusValueType.UINT32_FIXED7:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 10000000;
                        break;

                    case ModbusValueType.UINT32_FIXED8:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 100000000;
                        break;

                    case ModbusValueType.UINT32_FIXED9:
                        element.valueMin = 0;
                        element.valueMax = Convert.ToDecimal((uint)UInt32.MaxValue) / 1000000000;
                        break;

case ModbusValueType.STRING4:
                        element.valueMin = 0;
                        element.valueMax = 4;
                        break;

                    case ModbusValueType.STRING8:
                        element.valueMin = 0;
                        element.valueMax = 8;
                        break;

                    case ModbusValueType.STRING10:
                        element.valueMin = 0;
                        element.valueMax = 10;
                        break;

                    case ModbusValueType.STRING12:
                        element.valueMin = 0;
                        element.valueMax = 12;
                        break;

                    case ModbusValueType.STRING16:
                        element.valueMin = 0;
                        element.valueMax = 16;
                        break;

                    case ModbusValueType.STRING20:
                        element.valueMin = 0;
                        element.valueMax = 20;
                        break;

                    case ModbusValueType.STRING8S:
                        element.valueMin = 0;
                        element.valueMax = 8;
                        break;

                    case ModbusValueType.STRING16S:
                        element.valueMin = 0;
                        element.valueMax = 16;
                        break;

                    case ModbusValueType.STRING20S:
                        element.valueMin = 0;
                        element.valueMax = 20;
                        break;

                    // FLOAT bounds span the full single-precision range, boxed as float.
                    case ModbusValueType.FLOAT:
                        element.valueMin = (float)float.MinValue;
                        element.valueMax = (float)float.MaxValue;
                        break;

                    case ModbusValueType.TIME:
                        // For TIME and DATE the max is the length of the display string: 8 for
                        // "hh:mm:ss" and 10 for "mm/dd/yyyy".
                        element.valueMin = 0;
                        element.valueMax = 8;
                        break;

                    case ModbusValueType.DATE:
                        element.valueMin = 0;
                        element.valueMax = 10;
                        break;

                    // Types not listed here get no bounds.
                    default:
                         element.valueMin = null;
                        element.valueMax = null;
                        break;
                }
            }

        
}
}
