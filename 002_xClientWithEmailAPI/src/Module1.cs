internal unsafe partial class Module1
{
    /// <summary>
    /// Passes the result value to gzo together with whatever gzn returns; the sbyte* result comes
    /// from gzo unchanged. The other cqs overloads follow the same pattern with their own helper
    /// pairs.
    /// </summary>
    internal static sbyte* cqs(xBase.eUserServicesGetResult _value) => gzo(gzn(), _value);

    internal static sbyte* cqs(xBase.eUserType _value) => gzm(gzl(), _value);

    /// <summary>
    /// Reinterprets the object's address as std.kd* and hands it to cyr, the same routine cwf calls
    /// directly, so both types end up in the same path.
    /// </summary>
    internal static void crg(std.ht* _this)
    {
        cyr((std.kd*)_this);
    }

    /// <summary>
    /// Fast path versus slow path for appending: when _Mylast has not reached _Myend there is still
    /// room and cri handles the insert, otherwise ddw is called. The pointers are compared as
    /// 32-bit unsigned values, and the _Mylast address itself is what gets passed as _Count.
    /// </summary>
    internal static nlohmann.hv* crh(std.hw* _this, nlohmann.hv* _Val)
    {
        uint _Size_0 = ((uint)(_this->_Mylast));
        var _Condition = ((uint)(_this->_Myend)) == _Size_0;
        if (!_Condition)
        {
            return cri(_this, _Val);
        }
        int _Count = ((int)_Size_0);
        return ddw(_this, _Count, _Val);
    }

    internal static void crj(hx* _this)
    {
        // Skips the first 4 bytes of the object and treats the rest as a std.lr, which czo then
        // processes; cwx reaches czo the same way without the offset.
        czo((std.lr*)((byte*)_this + 4));
    }

    internal static void crl(ia* _this)
    {
        // Same idea as crj: the std.lq handed to czm starts 4 bytes into the object, and cww is
        // the unshifted route to czm.
        czm((std.lq*)((byte*)_this + 4));
    }

    internal static bool crp(xDer.iCodable* _this)
    {
        return false;
    }

    /// <summary>
    /// The id is held as a signed int and cast back to uint here, so the bit pattern round-trips
    /// with the setter below: storing 3000000000 keeps -1294967296 in m_id_ and reading returns
    /// 3000000000 again.
    /// </summary>
    internal static uint crr(xDer.eValue* _this)
    {
        return ((uint)(_this->m_id_));
    }

    internal static eClass crs(xDer.eValue* _this)
    {
        return _this->m_class_;
    }

    /// <summary>
    /// Paired with the crr getter above; the uint is cast to int without any range check, so values
    /// above int.MaxValue become negative in the field.
    /// </summary>
    internal static void crr(xDer.eValue* _this, uint id)
    {
        _this->m_id_ = ((int)id);
    }

    internal static void crs(xDer.eValue* _this, eClass cls)
    {
        _this->m_class_ = cls;
    }

    internal static void crt(xDer.eContexValue* _this)
    {
    }

    internal static void cru(xDer.eValue* _this)
    {
    }

    internal static void crw(xDer.iCodable* _this)
    {
    }

    internal static bool cry(xDer.eInt32* _this)
    {
        // True only when M_i and m_value_ hold equal values; no other state is consulted.
        return _this->M_i == _this->m_value_;
    }

    internal static void crz(xDer.eInt64* _this)
    {
    }

    /// <summary>
    /// Same id handling as crr on xDer.eValue, but on an eASNTranslator; the signed storage and
    /// unsigned view round-trip identically.
    /// </summary>
    internal static uint csc(xDer.eASNTranslator* _this)
    {
        return ((uint)(_this->m_id_));
    }

    internal static eClass csd(xDer.eASNTranslator* _this)
    {
        return _this->m_class_;
    }

    /// <summary>
    /// Paired with csc getter; the overloaded name distinguishes getter and setter only by the
    /// extra argument.
    /// </summary>
    internal static void csc(xDer.eASNTranslator* _this, uint id)
    {
        _this->m_id_ = ((int)id);
    }

    internal static void csd(xDer.eASNTranslator* _this, eClass cls)
    {
        _this->m_class_ = cls;
    }

    internal static void csf(xDer.eASNTranslator* _this)
    {
    }

    /// <summary>
    /// Child count is the pointer difference between _Mylast and _Myfirst, measured in elements
    /// rather than bytes; an array with no children yields 0, which is also when csn returns true.
    /// </summary>
    internal static uint csm(xDer.eASNArray* _this)
    {
        return ((uint)(_this->m_children_._Mylast - _this->m_children_._Myfirst));
    }

    internal static bool csn(xDer.eASNArray* _this)
    {
        return _this->m_children_._Mylast == _this->m_children_._Myfirst;
    }

    internal static void csq(xDer.eASNChoice* _this)
    {
        // Treats the 4-byte word found 16 bytes into the choice object as an iCodable** and passes
        // that address to ddx.
        ddx((xDer.iCodable**)((byte*)_this + 16));
    }

    internal static void ctb(xDer.eBool* _this)
    {
    }

    internal static xDer.eASNTranslator* ctd(xBase.eMDUserServiceDomains* _this)
    {
        var _Ptr = (xBase.eMDUserServiceDomain*)@new(208);
        bool _Wasnt_odr_used = false;
        xBase.eMDUserServiceDomain* _Result;
        try
        {
            if (_Ptr != null)
            {
                _Result = csx(_Ptr, -1);
            }
            else
            {
                _Result = null;
            }
            _Wasnt_odr_used = true;
        }
        finally
        {
            if (!_Wasnt_odr_used)
            {
                delete(_Ptr, 208);
            }
        }
        return (xDer.eASNTranslator*)_Result;
    }

    internal static void ctk(xDer.ii* _this)
    {
    }

    internal static void ctl(xDer.eInt32* _this)
    {
    }

    internal static xDer.eASNTranslator* ctn(xBase.eMDUserServices* _this)
    {
        var _Ptr = (xBase.eMDUserService*)@new(148);
        bool _Wasnt_odr_used = false;
        xBase.eMDUserService* _Result;
        try
        {
            if (_Ptr != null)
            {
                _Result = ctg(_Ptr, -1);
            }
            else
            {
                _Result = null;
            }
            _Wasnt_odr_used = true;
        }
        finally
        {
            if (!_Wasnt_odr_used)
            {
                delete(_Ptr, 148);
            }
        }
        return (xDer.eASNTranslator*)_Result;
    }

    internal static void ctu(xDer.ip* _this)
    {
    }

    internal static void cua(std.any* _this)
    {
        cub(_this);
    }

    /// <summary>
    /// Keeps only the low two bits of M_Representation_, so the remaining bits never influence the
    /// returned kind; for example a stored 6 gives 6 &amp; 3 = 2.
    /// </summary>
    internal static std._Any_representation cuc(std.any* _this)
    {
        return ((std._Any_representation)(_this->M_Representation_ & 3));
    }

    /// <summary>
    /// Returns the field's address rather than its value, so callers can read or overwrite the
    /// whole word, including the bits above the two that cuc masks; hjm is identical.
    /// </summary>
    internal static uint* cud(std.any* _this)
    {
        return &_this->M_Representation_;
    }

    internal static uint* hjm(std.any* _this)
    {
        return &_this->M_Representation_;
    }

    /// <summary>
    /// Address of the heap pointer slot inside the dynamic storage; hjn returns the same address.
    /// </summary>
    internal static void** cue(std.any* _this)
    {
        return &_this->M_Storage_.M_Dynamic_._Ptr;
    }

    internal static void** hjn(std.any* _this)
    {
        return &_this->M_Storage_.M_Dynamic_._Ptr;
    }

    internal static std._Any_big_RTTI** cuf(std.any* _this)
    {
        return &_this->M_Storage_.M_Dynamic_._RTTI;
    }

    internal static std._Any_big_RTTI** hjo(std.any* _this)
    {
        return &_this->M_Storage_.M_Dynamic_._RTTI;
    }

    /// <summary>
    /// Returns the object's own address untyped, so callers view the start of the object as raw
    /// storage; hjp behaves the same.
    /// </summary>
    internal static void* cug(std.any* _this)
    {
        return ((void*)_this);
    }

    internal static void* hjp(std.any* _this)
    {
        return ((void*)_this);
    }

    /// <summary>
    /// Same slot as cuf, reinterpreted as a pointer to a small-RTTI pointer, so both views alias
    /// one word and writing through either changes what the other reads; hjq is identical.
    /// </summary>
    internal static std._Any_small_RTTI** cuh(std.any* _this)
    {
        return ((std._Any_small_RTTI**)(&_this->M_Storage_.M_Dynamic_._RTTI));
    }

    internal static std._Any_small_RTTI** hjq(std.any* _this)
    {
        return ((std._Any_small_RTTI**)(&_this->M_Storage_.M_Dynamic_._RTTI));
    }

    internal static sbyte* cqs(xBase.eEmailAccessCheckResult _value) => gzc(gzb(), _value);

    internal static void cvd(xDer.ja* _this)
    {
    }

    internal static void cve(xClientWithEmailAPI.eCryptomailHandler_LoaderSetRead* _this, xRD.eLink* _link, xRD.eResourceSetReadResult _result)
    {
    }

    /// <summary>
    /// Inequality of the two iterators' element pointers; cxw is the matching equality test.
    /// </summary>
    internal static bool cvj(std.jb* _this, std.jb* _Right)
    {
        return (_this->_Ptr == _Right->_Ptr) == false;
    }

    /// <summary>
    /// Advances the element pointer by one xRD.eDeliveryInfo, not one byte, and returns the same
    /// iterator so calls can be chained.
    /// </summary>
    internal static std.jb* cvk(std.jb* _this)
    {
        _this->_Ptr = _this->_Ptr + 1;
        return _this;
    }

    internal static xRD.eDeliveryInfo* cvl(std.jb* _this)
    {
        return _this->_Ptr;
    }

    /// <summary>
    /// Writes the container's _Mylast into the caller-supplied iterator and returns it; cvt does
    /// the same with _Myfirst, so the two bound a half-open range.
    /// </summary>
    internal static std.jb* cvs(std.jo* _this, std.jb* _Result)
    {
        _Result->_Ptr = _this->_Mylast;
        return _Result;
    }

    internal static std.jb* cvt(std.jo* _this, std.jb* _Result)
    {
        _Result->_Ptr = _this->_Myfirst;
        return _Result;
    }

    /// <summary>
    /// Element count as _Mylast minus _Myfirst; cyf measures capacity the same way using _Myend.
    /// </summary>
    internal static uint cvu(std.jt* _this)
    {
        return ((uint)(_this->_Mylast - _this->_Myfirst));
    }

    internal static void cvv(std.jt* _this)
    {
        cye(_this);
    }

    /// <summary>
    /// Puts all three range pointers to null, giving an empty object with no storage; size and
    /// capacity both read 0 afterwards.
    /// </summary>
    internal static std.jt* cvw(std.jt* _this)
    {
        _this->_Myfirst = null;
        _this->_Mylast = null;
        _this->_Myend = null;
        return _this;
    }

    internal static uint cvx(std.ju* _this)
    {
        return ((uint)(_this->_Mylast - _this->_Myfirst));
    }

    internal static void cvy(std.ju* _this, std.ig* _Val)
    {
        cvz(_this, _Val);
    }

    /// <summary>
    /// Same append split as crh: spare room goes to cwa, a full buffer goes to dew with the _Mylast
    /// value passed as _Count. cvy calls this and discards the returned pointer.
    /// </summary>
    internal static std.ig* cvz(std.ju* _this, std.ig* _Val)
    {
        uint _Size_0 = ((uint)(_this->_Mylast));
        var _Condition = ((uint)(_this->_Myend)) == _Size_0;
        if (!_Condition)
        {
            return cwa(_this, _Val);
        }
        int _Count = ((int)_Size_0);
        return dew(_this, _Count, _Val);
    }

    internal static void cwb(std.ju* _this)
    {
        cyk(_this);
    }

    internal static nlohmann.hv** cwd(std.ka* _this)
    {
        return &_this->_Last;
    }

    internal static std.kb* cwe(std.ka* _this)
    {
        return ((std.kb*)(_this));
    }

    internal static void cwf(std.kd* _this)
    {
        cyr(_this);
    }

    internal static void cwh(std.hw* _this, nlohmann.hv* A_0, nlohmann.hv* A_1)
    {
    }

    /// <summary>
    /// True when _Mylast differs from _Myend, meaning at least one more element fits without
    /// reallocating; cyl gives the same answer for std.ju.
    /// </summary>
    internal static bool cwi(std.hw* _this)
    {
        var _Condition = (_this->_Mylast == _this->_Myend) == false;
        return _Condition;
    }

    internal static void cwj(std.hw* _this)
    {
        cyw(_this);
    }

    internal static std.hw* cwk(std.hw* _this)
    {
        _this->_Myfirst = ((nlohmann.hv*)(0));
        _this->_Mylast = ((nlohmann.hv*)(0));
        _this->_Myend = ((nlohmann.hv*)(0));
        return _this;
    }

    /// <summary>
    /// Checks only the stored type tag; dby is the matching test for the object tag.
    /// </summary>
    internal static bool cwm(nlohmann.hv* _this)
    {
        return _this->m_type == nlohmann.detail.value_t.array;
    }

    internal static void cwn(nlohmann.hv* _this)
    {
        // Passes the value storage together with its current type tag to cyu, which decides from
        // the tag which member of m_value to handle.
        cyu(&_this->m_value, (nlohmann.detail.value_t)(_this->m_type));
    }

    internal static uint cwp(std.kp* _this)
    {
        return ((uint)(_this->_Mysize));
    }

    /// <summary>
    /// Clears this object with czd(false), so any existing _Myptr is dropped without delete, then
    /// hands cze the right-hand size, its pointer and the constant 1. Returns this for chaining.
    /// </summary>
    internal static std.kp* cwq(std.kp* _this, std.kp* _Right)
    {
        czd(_this, false);
        cze(_this, ((uint)(_Right->_Mysize)), _Right->_Myptr, 1);
        return _this;
    }

    /// <summary>
    /// When _Mysize is positive, the size value itself is what ReleaseReference receives; a size of
    /// 0 skips the call. Many routines below repeat this exact check on their own _Mysize field.
    /// </summary>
    internal static void cwt(std.ei* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cwu(std.ej* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cww(std.lq* _this)
    {
        czm(_this);
    }

    internal static void cwx(std.lr* _this)
    {
        czo(_this);
    }

    /// <summary>
    /// Runs the same size-guarded ReleaseReference step, then the low bit of A_0 decides whether
    /// delete releases 8 bytes at _this. A_0 of 1 or 3 triggers the delete, 0 or 2 does not; _this
    /// is returned either way. cwz, cxa, cxb, cxc and cxn repeat this shape.
    /// </summary>
    internal static void* cwy(std.fv* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    internal static void* cwz(std.fu* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    internal static void* cxa(std.ft* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    internal static void* cxb(std.fs* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    internal static void* cxc(std.fr* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    /// <summary>
    /// Only _Myfirst and _Mylast are cleared here; the type has no _Myend touched by this routine,
    /// unlike the three-pointer resets such as cwk.
    /// </summary>
    internal static std.ly* cxg(std.ly* _this)
    {
        _this->_Myfirst = ((xRD.eWebInterface.SigningCertificateInfo*)(0));
        _this->_Mylast = ((xRD.eWebInterface.SigningCertificateInfo*)(0));
        return _this;
    }

    internal static std.lz* cxl(std.lz* _this)
    {
        _this->_Myfirst = ((xClientWithEmailAPI.eCertificateFileOptions*)(0));
        _this->_Mylast = ((xClientWithEmailAPI.eCertificateFileOptions*)(0));
        return _this;
    }

    internal static std.me* cxm(std.me* _this)
    {
        _this->_Myfirst = null;
        _this->_Mylast = null;
        return _this;
    }

    internal static void* cxn(std.ei* _this, uint A_0)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition_0 = _Size_0 > 0;
        if (_Condition_0)
        {
            ReleaseReference(_Size_0);
        }
        uint _Flags = (uint)(A_0 & 1);
        var _Condition_1 = _Flags != 0;
        if (_Condition_1)
        {
            delete(_this, 8);
            return _this;
        }
        return _this;
    }

    internal static std.mg* cxo(std.mg* _this)
    {
        _this->_Myfirst = null;
        _this->_Mylast = null;
        return _this;
    }

    internal static void cxq(std.mq* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cxr(std.ft* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cxs(std.fs* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cxt(std.fv* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cxu(std.fu* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void cxv(std.fr* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static bool cxw(std.jb* _this, std.jb* _Right)
    {
        return _this->_Ptr == _Right->_Ptr;
    }

    /// <summary>
    /// Stores the element pointer and ignores _Pvector, so no container association is recorded in
    /// the iterator.
    /// </summary>
    internal static std.jb* cxx(std.jb* _this, xRD.eDeliveryInfo* _Parg, std._Container_base0* _Pvector)
    {
        _this->_Ptr = _Parg;
        return _this;
    }

    internal static xRD.eDeliveryInfo** cxy(std.mt* _this)
    {
        return &_this->_Mylast;
    }

    /// <summary>
    /// Reinterprets the object's address as a pointer to a pointer, giving callers a writable view
    /// of the object's leading word; cyc, cyh, cyo and similar routines follow the same
    /// reinterpretation for their own types.
    /// </summary>
    internal static xRD.eDeliveryInfo** cxz(std.mt* _this)
    {
        return ((xRD.eDeliveryInfo**)(_this));
    }

    internal static std.mu* cya(std.mt* _this)
    {
        return ((std.mu*)(_this));
    }

    /// <summary>
    /// Returns the address of _Mylast so the caller can move the end of the used range directly;
    /// hju returns the same address.
    /// </summary>
    internal static xDer.eASNTranslator*** cyb(std.nj* _this)
    {
        return &_this->_Mylast;
    }

    internal static xDer.eASNTranslator*** cyc(std.nj* _this)
    {
        return ((xDer.eASNTranslator***)(_this));
    }

    internal static std.nj* cyd(std.nj* _this)
    {
        _this->_Myfirst = null;
        _this->_Mylast = null;
        _this->_Myend = null;
        return _this;
    }

    /// <summary>
    /// Capacity rather than size: the distance from _Myfirst to _Myend in elements.
    /// </summary>
    internal static uint cyf(std.jt* _this)
    {
        return ((uint)(_this->_Myend - _this->_Myfirst));
    }

    internal static std.ig** cyg(std.nk* _this)
    {
        return &_this->_Mylast;
    }

    internal static std.ig** hjw(std.nk* _this)
    {
        return &_this->_Mylast;
    }

    internal static std.ig** cyh(std.nk* _this)
    {
        return ((std.ig**)(_this));
    }

    internal static std.nl* cyi(std.nk* _this)
    {
        return ((std.nl*)(_this));
    }

    internal static void cyj(std.ju* _this, std.ig* A_0, std.ig* A_1)
    {
    }

    internal static bool cyl(std.ju* _this)
    {
        var _Condition = (_this->_Mylast == _this->_Myend) == false;
        return _Condition;
    }

    internal static std.kb* cym(std.np* _this)
    {
        return ((std.kb*)(_this));
    }

    internal static nlohmann.hv** cyn(std.ka* _this)
    {
        return &_this->_End;
    }

    internal static nlohmann.hv** hjr(std.ka* _this)
    {
        return &_this->_Last;
    }

    internal static nlohmann.hv** cyo(std.ka* _this)
    {
        return ((nlohmann.hv**)(_this));
    }

    internal static nlohmann.hv** hkb(std.ka* _this)
    {
        return ((nlohmann.hv**)(_this));
    }

    internal static std.nq* cyp(std.ka* _this)
    {
        return ((std.nq*)(_this));
    }

    internal static std.kb* hjs(std.ka* _this)
    {
        return ((std.kb*)(_this));
    }

    internal static std.ka* cyq(std.ka* _this)
    {
        _this->_First = ((nlohmann.hv*)(0));
        _this->_Last = ((nlohmann.hv*)(0));
        _this->_End = ((nlohmann.hv*)(0));
        return _this;
    }

    internal static std.kd* cyt(std.kd* _this)
    {
        _this->_Head = null;
        return _this;
    }

    /// <summary>
    /// Each cyv overload fills exactly one member of the value storage and leaves the others unset,
    /// so the caller must set the matching type tag. Here the array member receives whatever dfn
    /// builds from the given container; the object and string overloads use dfq and dft the same
    /// way.
    /// </summary>
    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, std.hw* value)
    {
        _this->array = dfn(value);
        return _this;
    }

    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, std.ns* value)
    {
        _this->@object = dfq(value);
        return _this;
    }

    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, std.hq* value)
    {
        _this->@string = dft(value);
        return _this;
    }

    /// <summary>
    /// The numeric and boolean overloads store the argument directly, with no helper call; the
    /// long, ulong and double members are chosen purely by C# overload resolution on the argument
    /// type.
    /// </summary>
    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, double v)
    {
        _this->number_float = v;
        return _this;
    }

    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, ulong v)
    {
        _this->number_unsigned = v;
        return _this;
    }

    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, long v)
    {
        _this->number_integer = v;
        return _this;
    }

    internal static nlohmann.hv.json_value* cyv(nlohmann.hv.json_value* _this, bool v)
    {
        _this->boolean = v;
        return _this;
    }

    /// <summary>
    /// Starts by nulling all three pointers so the object is empty even on an early exit; a
    /// capacity of 0 returns false with no allocation. Above 268435455 elements dbi is called
    /// first. Otherwise dbv supplies the block, the used range starts empty at its beginning, and
    /// _Myend lands _Newcapacity elements further on, so a request for 4 gives capacity 4 and size
    /// 0.
    /// </summary>
    internal static bool cyx(std.hw* _this, uint _Newcapacity)
    {
        _this->_Myfirst = ((nlohmann.hv*)(0));
        _this->_Mylast = ((nlohmann.hv*)(0));
        _this->_Myend = ((nlohmann.hv*)(0));
        var _Condition = _Newcapacity == 0;
        if (_Condition)
        {
            return false;
        }
        var _Condition_0 = _Newcapacity > 268435455;
        if (_Condition_0)
        {
            dbi();
        }
        nlohmann.hv* _Newvec = dbv((std.kb*)_this, _Newcapacity);
        _this->_Myfirst = _Newvec;
        _this->_Mylast = _Newvec;
        _this->_Myend = _Newvec + _Newcapacity;
        return true;
    }

    internal static uint cyy(std.hw* _this)
    {
        return ((uint)(_this->_Mylast - _this->_Myfirst));
    }

    internal static std.kb* cyz(std.kb* _this, std.kb* _Al)
    {
        return _this;
    }

    internal static void cza(std.mc* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void czc(nlohmann.hv* _this)
    {
    }

    /// <summary>
    /// Only when _Constructed is true and a buffer exists is delete called, with 4 as its size; in
    /// every case size and pointer are then reset, so after cwq's czd(false) call the old buffer is
    /// simply no longer referenced.
    /// </summary>
    internal static void czd(std.kp* _this, bool _Constructed)
    {
        var _Condition = _Constructed;
        if (_Condition)
        {
            var _Ptr = _this->_Myptr;
            var _Condition_0 = _Ptr != null;
            if (_Condition_0)
            {
                delete(_Ptr, 4);
            }
        }
        _this->_Mysize = 0;
        _this->_Myptr = null;
    }

    internal static xEmail.eEmailBox** czf(std.os* _this)
    {
        return &_this->_Last;
    }

    internal static xEmail.eEmailBox** czg(std.os* _this)
    {
        return ((xEmail.eEmailBox**)(_this));
    }

    internal static std.ot* czh(std.os* _this)
    {
        return ((std.ot*)(_this));
    }

    internal static bool czj(std.ei* _this)
    {
        return _this->_Myptr != null;
    }

    internal static std.ei* czk(std.ei* _this)
    {
        _this->_Myptr = null;
        _this->_Mysize = 0;
        return _this;
    }

    internal static void czl(std.mg* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    /// <summary>
    /// Same reset as czk but on fields named ptr_ and size_; dbx checks size_ the same way the
    /// _Mysize routines do.
    /// </summary>
    internal static std.pk* czr(std.pk* _this)
    {
        _this->ptr_ = null;
        _this->size_ = 0;
        return _this;
    }

    internal static std.mq* czs(std.mq* _this)
    {
        _this->_Myfirst = null;
        _this->_Mylast = null;
        return _this;
    }

    internal static std.pp* czu(std.pp* _this)
    {
        return _this;
    }

    internal static std.pr* czw(std.pr* _this)
    {
        return _this;
    }

    internal static void czx(std.pt* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void czy(std.pu* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void czz(std.pv* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    /// <summary>
    /// Reads the first 32-bit word of the object as an int and turns it into a pointer, so this
    /// only works while pointers are 4 bytes wide, consistent with the uint pointer casts elsewhere
    /// in this class.
    /// </summary>
    internal static xClientWithEmailAPI.eCryptomailHandler_LoaderSetRead* daa(std.mq* _this)
    {
        return ((xClientWithEmailAPI.eCryptomailHandler_LoaderSetRead*)((*(int*)_this)));
    }

    internal static void dab(std.pw* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static void dac(std.px* _this)
    {
        uint _Size_0 = ((uint)(_this->_Mysize));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static std.mu* dad(std.py* _this)
    {
        return ((std.mu*)(_this));
    }

    internal static void dae(std.jb* _this, std.jb* _Right)
    {
    }

    internal static xDer.eASNTranslator*** daf(std.nj* _this)
    {
        return &_this->_Myend;
    }

    internal static xDer.eASNTranslator*** hkh(std.nj* _this)
    {
        return &_this->_Myend;
    }

    internal static xDer.eASNTranslator*** hju(std.nj* _this)
    {
        return &_this->_Mylast;
    }

    internal static xDer.eASNTranslator*** hjv(std.nj* _this)
    {
        return ((xDer.eASNTranslator***)(_this));
    }

    internal static std.ql* dag(std.nj* _this)
    {
        return ((std.ql*)(_this));
    }

    internal static std.qk* dah(std.nj* _this)
    {
        return ((std.qk*)(_this));
    }

    internal static void dai(std.nj* _this)
    {
    }

    internal static void daj(std.jt* _this, xDer.eASNTranslator** _First, xDer.eASNTranslator** _Last)
    {
    }

    internal static std.nl* dal(std.qm* _this)
    {
        return ((std.nl*)(_this));
    }

    internal static std.ig** dam(std.nk* _this)
    {
        return &_this->_Myend;
    }

    internal static std.ig** hkk(std.nk* _this)
    {
        return &_this->_Myend;
    }

    internal static std.ig** hjx(std.nk* _this)
    {
        return ((std.ig**)(_this));
    }

    internal static std.qn* dan(std.nk* _this)
    {
        return ((std.qn*)(_this));
    }

    internal static std.qn* hkl(std.nk* _this)
    {
        return ((std.qn*)(_this));
    }

    internal static void dao(std.nk* _this)
    {
    }

    internal static uint daq(std.ju* _this)
    {
        return ((uint)(_this->_Myend - _this->_Myfirst));
    }

    internal static std.nq* das(std.np* _this)
    {
        return ((std.nq*)(_this));
    }

    internal static std.kb* hjz(std.np* _this)
    {
        return ((std.kb*)(_this));
    }

    internal static nlohmann.hv** hka(std.ka* _this)
    {
        return &_this->_End;
    }

    internal static std.nq* hkc(std.ka* _this)
    {
        return ((std.nq*)(_this));
    }

    internal static void dat(std.ka* _this)
    {
    }

    /// <summary>
    /// Inequality on the _Next field only; dav and day both advance by calling dcu on the same
    /// underlying view.
    /// </summary>
    internal static bool dau(std.qq* _this, std.qq* _Right)
    {
        return (_this->_Next == _Right->_Next) == false;
    }

    internal static std.qr* dav(std.qr* _this)
    {
        dcu(((std.qq*)(_this)));
        return _this;
    }

    internal static std.nr* daw(std.qr* _this)
    {
        // The returned address is 16 bytes past the node pointer held in _Ptr, where the payload
        // is read as a std.nr.
        return (std.nr*)((byte*)_this->_Ptr + 16);
    }

    /// <summary>
    /// Compares only the first 32-bit word of each object, so any later fields play no part in
    /// equality.
    /// </summary>
    internal static bool dax(std.hg* _this, std.hg* _Right)
    {
        return *((int*)(_this)) == *((int*)(_Right));
    }

    internal static std.hg* day(std.hg* _this)
    {
        dcu(((std.qq*)(_this)));
        return _this;
    }

    internal static uint dba(std.hk* _this)
    {
        return ((uint)(_this->_Size));
    }

    internal static std.qr* dbb(std.hk* _this, std.qr* _Result)
    {
        _Result->_Ptr = _this->_Head;
        return _Result;
    }

    internal static void* dbd(std.kd* _this)
    {
        return ((void*)(_this));
    }

    internal static void dbe(std.kd* _this, std.qs* _Ptr)
    {
        _this->_Head = _Ptr;
    }

    internal static std.qs* dbf(std.kd* _this)
    {
        return _this->_Head;
    }

    /// <summary>
    /// True when _Head points back at the object itself, which is a different test from dbh, which
    /// checks for a null head.
    /// </summary>
    internal static bool dbg(std.kd* _this)
    {
        return _this->_Head == ((std.qs*)(_this));
    }

    internal static bool dbh(std.kd* _this)
    {
        return _this->_Head == null;
    }

    internal static void dbj(std.hw* _this, nlohmann.hv* _First, nlohmann.hv* _Last)
    {
        dgj(_First, _Last, ((std.kb*)(_this)));
    }

    /// <summary>
    /// Returns the element just before _Mylast; on an empty range this points before _Myfirst, so
    /// callers must check dbn first.
    /// </summary>
    internal static nlohmann.hv* dbk(std.hw* _this)
    {
        return _this->_Mylast - 1;
    }

    internal static uint dbl(std.hw* _this)
    {
        return ((uint)(_this->_Myend - _this->_Myfirst));
    }

    /// <summary>
    /// Returns the same 268435455 element limit that cyx, dbs and dbv check against.
    /// </summary>
    internal static uint dbm(std.hw* _this)
    {
        return 268435455;
    }

    internal static bool dbn(std.hw* _this)
    {
        return _this->_Myfirst == _this->_Mylast;
    }

    internal static std.fz* dbo(std.hw* _this, std.fz* _Result)
    {
        _Result->_Ptr = ((nlohmann.hv*)(_this->_Mylast));
        return _Result;
    }

    internal static std.fz* dbp(std.hw* _this, std.fz* _Result)
    {
        _Result->_Ptr = ((nlohmann.hv*)(_this->_Myfirst));
        return _Result;
    }

    /// <summary>
    /// Passes the whole used range to dgj, then collapses _Mylast onto _Myfirst; _Myend is
    /// untouched, so capacity survives and later appends reuse the block.
    /// </summary>
    internal static void dbq(std.hw* _this)
    {
        dgj(_this->_Myfirst, _this->_Mylast, ((std.kb*)(_this)));
        _this->_Mylast = _this->_Myfirst;
    }

    /// <summary>
    /// Only grows: a request at or below the current capacity (_Myend minus _Myfirst) does nothing.
    /// Larger requests check the 268435455 limit through dbi and then go to dde.
    /// </summary>
    internal static void dbs(std.hw* _this, uint _Newcapacity)
    {
        var _Condition = _Newcapacity > ((uint)(_this->_Myend - _this->_Myfirst));
        if (_Condition)
        {
            var _Condition_0 = _Newcapacity > 268435455;
            if (_Condition_0)
            {
                dbi();
            }
            dde(_this, _Newcapacity);
        }
    }

    /// <summary>
    /// Forwards to crh and discards the pointer it returns.
    /// </summary>
    internal static void dbt(std.hw* _this, nlohmann.hv* _Val)
    {
        crh(_this, _Val);
    }

    internal static nlohmann.hv* dbv(std.kb* _this, uint _Count)
    {
        uint _Size = (uint)(_Count * 16);
        var _Condition = 268435455 < _Count;
        if (_Condition)
        {
            _Size = (uint)(uint.MaxValue);
        }
        void* _Ptr;
        if (_Size >= 4096)
        {
            _Ptr = eii(_Size);
        }
        else if (_Size != 0)
        {
            _Ptr = @new(_Size);
        }
        else
        {
            _Ptr = null;
        }
        return ((nlohmann.hv*)(_Ptr));
    }

    internal static void dbx(std.pk* _this)
    {
        uint _Size_0 = ((uint)(_this->size_));
        var _Condition = _Size_0 > 0;
        if (_Condition)
        {
            ReleaseReference(_Size_0);
        }
    }

    internal static bool dby(nlohmann.hv* _this)
    {
        return _this->m_type == nlohmann.detail.value_t.@object;
    }

    internal static std.ot* dbz(std.rj* _this)
    {
        return ((std.ot*)(_this));
    }

    internal static xEmail.eEmailBox** dca(std.os* _this)
    {
        return &_this->_End;
    }

    internal static xEmail.eEmailBox** hkd(std.os* _this)
    {
        return &_this->_Last;
    }

    internal static xEmail.eEmailBox** hke(std.os* _this)
    {
        return ((xEmail.eEmailBox**)(_this));
    }

    internal static std.rk* dcb(std.os* _this)
    {
        return ((std.rk*)(_this));
    }

    internal static std.ot* hkf(std.os* _this)
    {
        return ((std.ot*)(_this));
    }

    internal static void dcc(std.os* _this)
    {
    }

    /// <summary>
    /// Capacity in elements from _Myfirst to _Myend, the same measure as cyf, daq and dbl on their
    /// own types.
    /// </summary>
    internal static uint dce(std.lj* _this)
    {
        return ((uint)(_this->_Myend - _this->_Myfirst));
    }

    /// <summary>
    /// Returns this without reading _Al, so no state is copied from the argument.
    /// </summary>
    internal static std.rv* dcg(std.rv* _this, std.rv* _Al)
    {
        return _this;
    }
}
