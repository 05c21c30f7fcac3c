using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Model.HR;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class CourseDto : IMessage<CourseDto>, IMessage, IEquatable<CourseDto>, IDeepCloneable<CourseDto>, IBufferMessage
{
    private static readonly MessageParser<CourseDto> _parser = new MessageParser<CourseDto>(() => new CourseDto());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<CourseDto> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return CourseReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public CourseDto()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public CourseDto(CourseDto other) : this()
    {
        id_ = other.id_;
        idCompaniesGroup_ = other.idCompaniesGroup_;
        idDomain_ = other.idDomain_;
        name_ = other.name_;
        minutes_ = other.minutes_;
        Remarks = other.Remarks;
        validityDays_ = other.validityDays_;
        validityMonths_ = other.validityMonths_;
        validityYears_ = other.validityYears_;
        forSecurity_ = other.forSecurity_;
        customExpiryImminentDays_ = other.customExpiryImminentDays_;
        code_ = other.code_;
        renewalMode_ = other.renewalMode_;
        renewalTrainingMinutes_ = other.renewalTrainingMinutes_;
        renewalTrainingCoursesIds_ = other.renewalTrainingCoursesIds_;
        renewalYears_ = other.renewalYears_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public CourseDto Clone()
    {
        return new CourseDto(this);
    }

    public const int IdFieldNumber = 1;
    private long id_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long Id
    {
        get { return id_; }
        set { id_ = value; }
    }

    public const int IdCompaniesGroupFieldNumber = 2;
    private long idCompaniesGroup_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long IdCompaniesGroup
    {
        get { return idCompaniesGroup_; }
        set { idCompaniesGroup_ = value; }
    }

    public const int IdDomainFieldNumber = 3;
    private long idDomain_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long IdDomain
    {
        get { return idDomain_; }
        set { idDomain_ = value; }
    }

    public const int NameFieldNumber = 4;
    private string name_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Name
    {
        get { return name_; }
        set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int MinutesFieldNumber = 5;
    private int minutes_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Minutes
    {
        get { return minutes_; }
        set { minutes_ = value; }
    }

    public const int RemarksFieldNumber = 6;
    private static readonly FieldCodec<string> _single_remarks_codec = FieldCodec.ForClassWrapper<string>(50);
    private string remarks_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Remarks
    {
        get { return remarks_; }
        set { remarks_ = value; }
    }

    public const int ValidityDaysFieldNumber = 7;
    private int validityDays_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int ValidityDays
    {
        get { return validityDays_; }
        set { validityDays_ = value; }
    }

    public const int ValidityMonthsFieldNumber = 8;
    private int validityMonths_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int ValidityMonths
    {
        get { return validityMonths_; }
        set { validityMonths_ = value; }
    }

    public const int ValidityYearsFieldNumber = 9;
    private int validityYears_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int ValidityYears
    {
        get { return validityYears_; }
        set { validityYears_ = value; }
    }

    public const int ForSecurityFieldNumber = 10;
    private bool forSecurity_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ForSecurity
    {
        get { return forSecurity_; }
        set { forSecurity_ = value; }
    }

    public const int CustomExpiryImminentDaysFieldNumber = 11;
    private int customExpiryImminentDays_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CustomExpiryImminentDays
    {
        get { return customExpiryImminentDays_; }
        set { customExpiryImminentDays_ = value; }
    }

    public const int CodeFieldNumber = 12;
    private string code_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Code
    {
        get { return code_; }
        set { code_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int RenewalModeFieldNumber = 13;
    private int renewalMode_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int RenewalMode
    {
        get { return renewalMode_; }
        set { renewalMode_ = value; }
    }

    public const int RenewalTrainingMinutesFieldNumber = 14;
    private int renewalTrainingMinutes_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int RenewalTrainingMinutes
    {
        get { return renewalTrainingMinutes_; }
        set { renewalTrainingMinutes_ = value; }
    }

    public const int RenewalTrainingCoursesIdsFieldNumber = 15;
    private string renewalTrainingCoursesIds_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string RenewalTrainingCoursesIds
    {
        get { return renewalTrainingCoursesIds_; }
        set { renewalTrainingCoursesIds_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int RenewalYearsFieldNumber = 16;
    private int renewalYears_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int RenewalYears
    {
        get { return renewalYears_; }
        set { renewalYears_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as CourseDto);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(CourseDto other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Id != other.Id) return false;
        if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
        if (IdDomain != other.IdDomain) return false;
        if (Name != other.Name) return false;
        if (Minutes != other.Minutes) return false;
        if (Remarks != other.Remarks) return false;
        if (ValidityDays != other.ValidityDays) return false;
        if (ValidityMonths != other.ValidityMonths) return false;
        if (ValidityYears != other.ValidityYears) return false;
        if (ForSecurity != other.ForSecurity) return false;
        if (CustomExpiryImminentDays != other.CustomExpiryImminentDays) return false;
        if (Code != other.Code) return false;
        if (RenewalMode != other.RenewalMode) return false;
        if (RenewalTrainingMinutes != other.RenewalTrainingMinutes) return false;
        if (RenewalTrainingCoursesIds != other.RenewalTrainingCoursesIds) return false;
        if (RenewalYears != other.RenewalYears) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Id != 0L) hash ^= Id.GetHashCode();
        if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
        if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Minutes != 0) hash ^= Minutes.GetHashCode();
        if (remarks_ != null) hash ^= Remarks.GetHashCode();
        if (ValidityDays != 0) hash ^= ValidityDays.GetHashCode();
        if (ValidityMonths != 0) hash ^= ValidityMonths.GetHashCode();
        if (ValidityYears != 0) hash ^= ValidityYears.GetHashCode();
        if (ForSecurity != false) hash ^= ForSecurity.GetHashCode();
        if (CustomExpiryImminentDays != 0) hash ^= CustomExpiryImminentDays.GetHashCode();
        if (Code.Length != 0) hash ^= Code.GetHashCode();
        if (RenewalMode != 0) hash ^= RenewalMode.GetHashCode();
        if (RenewalTrainingMinutes != 0) hash ^= RenewalTrainingMinutes.GetHashCode();
        if (RenewalTrainingCoursesIds.Length != 0) hash ^= RenewalTrainingCoursesIds.GetHashCode();
        if (RenewalYears != 0) hash ^= RenewalYears.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Id != 0L)
        {
            output.WriteRawTag(8);
            output.WriteInt64(Id);
        }
        if (IdCompaniesGroup != 0L)
        {
            output.WriteRawTag(16);
            output.WriteInt64(IdCompaniesGroup);
        }
        if (IdDomain != 0L)
        {
            output.WriteRawTag(24);
            output.WriteInt64(IdDomain);
        }
        if (Name.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Name);
        }
        if (Minutes != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(Minutes);
        }
        if (remarks_ != null)
        {
            _single_remarks_codec.WriteTagAndValue(ref output, Remarks);
        }
        if (ValidityDays != 0)
        {
            output.WriteRawTag(56);
            output.WriteInt32(ValidityDays);
        }
        if (ValidityMonths != 0)
        {
            output.WriteRawTag(64);
            output.WriteInt32(ValidityMonths);
        }
        if (ValidityYears != 0)
        {
            output.WriteRawTag(72);
            output.WriteInt32(ValidityYears);
        }
        if (ForSecurity != false)
        {
            output.WriteRawTag(80);
            output.WriteBool(ForSecurity);
        }
        if (CustomExpiryImminentDays != 0)
        {
            output.WriteRawTag(88);
            output.WriteInt32(CustomExpiryImminentDays);
        }
        if (Code.Length != 0)
        {
            output.WriteRawTag(98);
            output.WriteString(Code);
        }
        if (RenewalMode != 0)
        {
            output.WriteRawTag(104);
            output.WriteInt32(RenewalMode);
        }
        if (RenewalTrainingMinutes != 0)
        {
            output.WriteRawTag(112);
            output.WriteInt32(RenewalTrainingMinutes);
        }
        if (RenewalTrainingCoursesIds.Length != 0)
        {
            output.WriteRawTag(122);
            output.WriteString(RenewalTrainingCoursesIds);
        }
        if (RenewalYears != 0)
        {
            output.WriteRawTag(128, 1);
            output.WriteInt32(RenewalYears);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Id != 0L)
        {
            size += 1 + CodedOutputStream.ComputeInt64Size(Id);
        }
        if (IdCompaniesGroup != 0L)
        {
            size += 1 + CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
        }
        if (IdDomain != 0L)
        {
            size += 1 + CodedOutputStream.ComputeInt64Size(IdDomain);
        }
        if (Name.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Name);
        }
        if (Minutes != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(Minutes);
        }
        if (remarks_ != null)
        {
            size += _single_remarks_codec.CalculateSizeWithTag(Remarks);
        }
        if (ValidityDays != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(ValidityDays);
        }
        if (ValidityMonths != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(ValidityMonths);
        }
        if (ValidityYears != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(ValidityYears);
        }
        if (ForSecurity != false)
        {
            size += 1 + 1;
        }
        if (CustomExpiryImminentDays != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(CustomExpiryImminentDays);
        }
        if (Code.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Code);
        }
        if (RenewalMode != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(RenewalMode);
        }
        if (RenewalTrainingMinutes != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(RenewalTrainingMinutes);
        }
        if (RenewalTrainingCoursesIds.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(RenewalTrainingCoursesIds);
        }
        if (RenewalYears != 0)
        {
            size += 2 + CodedOutputStream.ComputeInt32Size(RenewalYears);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CourseDto other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Id != 0L)
        {
            Id = other.Id;
        }
        if (other.IdCompaniesGroup != 0L)
        {
            IdCompaniesGroup = other.IdCompaniesGroup;
        }
        if (other.IdDomain != 0L)
        {
            IdDomain = other.IdDomain;
        }
        if (other.Name.Length != 0)
        {
            Name = other.Name;
        }
        if (other.Minutes != 0)
        {
            Minutes = other.Minutes;
        }
        if (other.remarks_ != null)
        {
            if (remarks_ == null || other.Remarks != "")
            {
                Remarks = other.Remarks;
            }
        }
        if (other.ValidityDays != 0)
        {
            ValidityDays = other.ValidityDays;
        }
        if (other.ValidityMonths != 0)
        {
            ValidityMonths = other.ValidityMonths;
        }
        if (other.ValidityYears != 0)
        {
            ValidityYears = other.ValidityYears;
        }
        if (other.ForSecurity != false)
        {
            ForSecurity = other.ForSecurity;
        }
        if (other.CustomExpiryImminentDays != 0)
        {
            CustomExpiryImminentDays = other.CustomExpiryImminentDays;
        }
        if (other.Code.Length != 0)
        {
            Code = other.Code;
        }
        if (other.RenewalMode != 0)
        {
            RenewalMode = other.RenewalMode;
        }
        if (other.RenewalTrainingMinutes != 0)
        {
            RenewalTrainingMinutes = other.RenewalTrainingMinutes;
        }
        if (other.RenewalTrainingCoursesIds.Length != 0)
        {
            RenewalTrainingCoursesIds = other.RenewalTrainingCoursesIds;
        }
        if (other.RenewalYears != 0)
        {
            RenewalYears = other.RenewalYears;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8:
                {
                    Id = input.ReadInt64();
                    break;
                }
                case 16:
                {
                    IdCompaniesGroup = input.ReadInt64();
                    break;
                }
                case 24:
                {
                    IdDomain = input.ReadInt64();
                    break;
                }
                case 34:
                {
                    Name = input.ReadString();
                    break;
                }
                case 40:
                {
                    Minutes = input.ReadInt32();
                    break;
                }
                case 50:
                {
                    string value = _single_remarks_codec.Read(ref input);
                    if (remarks_ == null || value != "")
                    {
                        Remarks = value;
                    }
                    break;
                }
                case 56:
                {
                    ValidityDays = input.ReadInt32();
                    break;
                }
                case 64:
                {
                    ValidityMonths = input.ReadInt32();
                    break;
                }
                case 72:
                {
                    ValidityYears = input.ReadInt32();
                    break;
                }
                case 80:
                {
                    ForSecurity = input.ReadBool();
                    break;
                }
                case 88:
                {
                    CustomExpiryImminentDays = input.ReadInt32();
                    break;
                }
                case 98:
                {
                    Code = input.ReadString();
                    break;
                }
                case 104:
                {
                    RenewalMode = input.ReadInt32();
                    break;
                }
                case 112:
                {
                    RenewalTrainingMinutes = input.ReadInt32();
                    break;
                }
                case 122:
                {
                    RenewalTrainingCoursesIds = input.ReadString();
                    break;
                }
                case 128:
                {
                    RenewalYears = input.ReadInt32();
                    break;
                }
            }
        }
    }
}
