#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Timetables {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class TimetableDataDto : pb::IMessage<TimetableDataDto>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TimetableDataDto> _parser = new pb::MessageParser<TimetableDataDto>(() => new TimetableDataDto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<TimetableDataDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Model.Timetables.TimetableDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimetableDataDto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimetableDataDto(TimetableDataDto other) : this() {
      dayIntervals_ = other.dayIntervals_.Clone();
      elasticityIntervals_ = other.elasticityIntervals_.Clone();
      overtimeRoundingIntervalBands_ = other.overtimeRoundingIntervalBands_.Clone();
      dailyTotalTimeIntervals_ = other.dailyTotalTimeIntervals_.Clone();
      dayRoundingIntervals_ = other.dayRoundingIntervals_.Clone();
      overtimeRoundingIntervals_ = other.overtimeRoundingIntervals_.Clone();
      clockingModels_ = other.clockingModels_.Clone();
      clockingRoundingIntervals_ = other.clockingRoundingIntervals_.Clone();
      exemptsAutomaticVoices_ = other.exemptsAutomaticVoices_.Clone();
      automaticVoices_ = other.automaticVoices_.Clone();
      absenceAutoCompensationVoices_ = other.absenceAutoCompensationVoices_.Clone();
      timePauses_ = other.timePauses_.Clone();
      counterVoices_ = other.counterVoices_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimetableDataDto Clone() {
      return new TimetableDataDto(this);
    }

    /// <summary>Field number for the "dayIntervals" field.</summary>
    public const int DayIntervalsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.DayIntervalDto> _repeated_dayIntervals_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Model.Timetables.DayIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayIntervalDto> dayIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayIntervalDto> DayIntervals {
      get { return dayIntervals_; }
    }

    /// <summary>Field number for the "elasticityIntervals" field.</summary>
    public const int ElasticityIntervalsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalDto> _repeated_elasticityIntervals_codec
        = pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalDto> elasticityIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ElasticityIntervalDto> ElasticityIntervals {
      get { return elasticityIntervals_; }
    }

    /// <summary>Field number for the "overtimeRoundingIntervalBands" field.</summary>
    public const int OvertimeRoundingIntervalBandsFieldNumber = 3;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto> _repeated_overtimeRoundingIntervalBands_codec
        = pb::FieldCodec.ForMessage(26, global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto> overtimeRoundingIntervalBands_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto> OvertimeRoundingIntervalBands {
      get { return overtimeRoundingIntervalBands_; }
    }

    /// <summary>Field number for the "dailyTotalTimeIntervals" field.</summary>
    public const int DailyTotalTimeIntervalsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.DailyTotalTimeIntervalDto> _repeated_dailyTotalTimeIntervals_codec
        = pb::FieldCodec.ForMessage(34, global::Zenrinia.Grpc.Model.Timetables.DailyTotalTimeIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DailyTotalTimeIntervalDto> dailyTotalTimeIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DailyTotalTimeIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DailyTotalTimeIntervalDto> DailyTotalTimeIntervals {
      get { return dailyTotalTimeIntervals_; }
    }

    /// <summary>Field number for the "dayRoundingIntervals" field.</summary>
    public const int DayRoundingIntervalsFieldNumber = 5;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalDto> _repeated_dayRoundingIntervals_codec
        = pb::FieldCodec.ForMessage(42, global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalDto> dayRoundingIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalDto> DayRoundingIntervals {
      get { return dayRoundingIntervals_; }
    }

    /// <summary>Field number for the "overtimeRoundingIntervals" field.</summary>
    public const int OvertimeRoundingIntervalsFieldNumber = 6;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalDto> _repeated_overtimeRoundingIntervals_codec
        = pb::FieldCodec.ForMessage(50, global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalDto> overtimeRoundingIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalDto> OvertimeRoundingIntervals {
      get { return overtimeRoundingIntervals_; }
    }

    /// <summary>Field number for the "clockingModels" field.</summary>
    public const int ClockingModelsFieldNumber = 7;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.ClockingModelDto> _repeated_clockingModels_codec
        = pb::FieldCodec.ForMessage(58, global::Zenrinia.Grpc.Model.Timetables.ClockingModelDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingModelDto> clockingModels_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingModelDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingModelDto> ClockingModels {
      get { return clockingModels_; }
    }

    /// <summary>Field number for the "clockingRoundingIntervals" field.</summary>
    public const int ClockingRoundingIntervalsFieldNumber = 8;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingIntervalDto> _repeated_clockingRoundingIntervals_codec
        = pb::FieldCodec.ForMessage(66, global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingIntervalDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingIntervalDto> clockingRoundingIntervals_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingIntervalDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingIntervalDto> ClockingRoundingIntervals {
      get { return clockingRoundingIntervals_; }
    }

    /// <summary>Field number for the "exemptsAutomaticVoices" field.</summary>
    public const int ExemptsAutomaticVoicesFieldNumber = 9;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.ExemptsAutomaticVoiceDto> _repeated_exemptsAutomaticVoices_codec
        = pb::FieldCodec.ForMessage(74, global::Zenrinia.Grpc.Model.Timetables.ExemptsAutomaticVoiceDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ExemptsAutomaticVoiceDto> exemptsAutomaticVoices_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ExemptsAutomaticVoiceDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.ExemptsAutomaticVoiceDto> ExemptsAutomaticVoices {
      get { return exemptsAutomaticVoices_; }
    }

    /// <summary>Field number for the "automaticVoices" field.</summary>
    public const int AutomaticVoicesFieldNumber = 10;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.AutomaticVoiceDto> _repeated_automaticVoices_codec
        = pb::FieldCodec.ForMessage(82, global::Zenrinia.Grpc.Model.Timetables.AutomaticVoiceDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AutomaticVoiceDto> automaticVoices_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AutomaticVoiceDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AutomaticVoiceDto> AutomaticVoices {
      get { return automaticVoices_; }
    }

    /// <summary>Field number for the "absenceAutoCompensationVoices" field.</summary>
    public const int AbsenceAutoCompensationVoicesFieldNumber = 11;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.AbsenceAutoCompensationVoiceDto> _repeated_absenceAutoCompensationVoices_codec
        = pb::FieldCodec.ForMessage(90, global::Zenrinia.Grpc.Model.Timetables.AbsenceAutoCompensationVoiceDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AbsenceAutoCompensationVoiceDto> absenceAutoCompensationVoices_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AbsenceAutoCompensationVoiceDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.AbsenceAutoCompensationVoiceDto> AbsenceAutoCompensationVoices {
      get { return absenceAutoCompensationVoices_; }
    }

    /// <summary>Field number for the "timePauses" field.</summary>
    public const int TimePausesFieldNumber = 12;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.TimePauseDto> _repeated_timePauses_codec
        = pb::FieldCodec.ForMessage(98, global::Zenrinia.Grpc.Model.Timetables.TimePauseDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.TimePauseDto> timePauses_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.TimePauseDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.TimePauseDto> TimePauses {
      get { return timePauses_; }
    }

    /// <summary>Field number for the "counterVoices" field.</summary>
    public const int CounterVoicesFieldNumber = 13;
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto> _repeated_counterVoices_codec
        = pb::FieldCodec.ForMessage(106, global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto> counterVoices_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto> CounterVoices {
      get { return counterVoices_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TimetableDataDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(TimetableDataDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!dayIntervals_.Equals(other.dayIntervals_)) return false;
      if(!elasticityIntervals_.Equals(other.elasticityIntervals_)) return false;
      if(!overtimeRoundingIntervalBands_.Equals(other.overtimeRoundingIntervalBands_)) return false;
      if(!dailyTotalTimeIntervals_.Equals(other.dailyTotalTimeIntervals_)) return false;
      if(!dayRoundingIntervals_.Equals(other.dayRoundingIntervals_)) return false;
      if(!overtimeRoundingIntervals_.Equals(other.overtimeRoundingIntervals_)) return false;
      if(!clockingModels_.Equals(other.clockingModels_)) return false;
      if(!clockingRoundingIntervals_.Equals(other.clockingRoundingIntervals_)) return false;
      if(!exemptsAutomaticVoices_.Equals(other.exemptsAutomaticVoices_)) return false;
      if(!automaticVoices_.Equals(other.automaticVoices_)) return false;
      if(!absenceAutoCompensationVoices_.Equals(other.absenceAutoCompensationVoices_)) return false;
      if(!timePauses_.Equals(other.timePauses_)) return false;
      if(!counterVoices_.Equals(other.counterVoices_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= dayIntervals_.GetHashCode();
      hash ^= elasticityIntervals_.GetHashCode();
      hash ^= overtimeRoundingIntervalBands_.GetHashCode();
      hash ^= dailyTotalTimeIntervals_.GetHashCode();
      hash ^= dayRoundingIntervals_.GetHashCode();
      hash ^= overtimeRoundingIntervals_.GetHashCode();
      hash ^= clockingModels_.GetHashCode();
      hash ^= clockingRoundingIntervals_.GetHashCode();
      hash ^= exemptsAutomaticVoices_.GetHashCode();
      hash ^= automaticVoices_.GetHashCode();
      hash ^= absenceAutoCompensationVoices_.GetHashCode();
      hash ^= timePauses_.GetHashCode();
      hash ^= counterVoices_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      dayIntervals_.WriteTo(ref output, _repeated_dayIntervals_codec);
      elasticityIntervals_.WriteTo(ref output, _repeated_elasticityIntervals_codec);
      overtimeRoundingIntervalBands_.WriteTo(ref output, _repeated_overtimeRoundingIntervalBands_codec);
      dailyTotalTimeIntervals_.WriteTo(ref output, _repeated_dailyTotalTimeIntervals_codec);
      dayRoundingIntervals_.WriteTo(ref output, _repeated_dayRoundingIntervals_codec);
      overtimeRoundingIntervals_.WriteTo(ref output, _repeated_overtimeRoundingIntervals_codec);
      clockingModels_.WriteTo(ref output, _repeated_clockingModels_codec);
      clockingRoundingIntervals_.WriteTo(ref output, _repeated_clockingRoundingIntervals_codec);
      exemptsAutomaticVoices_.WriteTo(ref output, _repeated_exemptsAutomaticVoices_codec);
      automaticVoices_.WriteTo(ref output, _repeated_automaticVoices_codec);
      absenceAutoCompensationVoices_.WriteTo(ref output, _repeated_absenceAutoCompensationVoices_codec);
      timePauses_.WriteTo(ref output, _repeated_timePauses_codec);
      counterVoices_.WriteTo(ref output, _repeated_counterVoices_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += dayIntervals_.CalculateSize(_repeated_dayIntervals_codec);
      size += elasticityIntervals_.CalculateSize(_repeated_elasticityIntervals_codec);
      size += overtimeRoundingIntervalBands_.CalculateSize(_repeated_overtimeRoundingIntervalBands_codec);
      size += dailyTotalTimeIntervals_.CalculateSize(_repeated_dailyTotalTimeIntervals_codec);
      size += dayRoundingIntervals_.CalculateSize(_repeated_dayRoundingIntervals_codec);
      size += overtimeRoundingIntervals_.CalculateSize(_repeated_overtimeRoundingIntervals_codec);
      size += clockingModels_.CalculateSize(_repeated_clockingModels_codec);
      size += clockingRoundingIntervals_.CalculateSize(_repeated_clockingRoundingIntervals_codec);
      size += exemptsAutomaticVoices_.CalculateSize(_repeated_exemptsAutomaticVoices_codec);
      size += automaticVoices_.CalculateSize(_repeated_automaticVoices_codec);
      size += absenceAutoCompensationVoices_.CalculateSize(_repeated_absenceAutoCompensationVoices_codec);
      size += timePauses_.CalculateSize(_repeated_timePauses_codec);
      size += counterVoices_.CalculateSize(_repeated_counterVoices_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(TimetableDataDto other) {
      if (other == null) {
        return;
      }
      dayIntervals_.Add(other.dayIntervals_);
      elasticityIntervals_.Add(other.elasticityIntervals_);
      overtimeRoundingIntervalBands_.Add(other.overtimeRoundingIntervalBands_);
      dailyTotalTimeIntervals_.Add(other.dailyTotalTimeIntervals_);
      dayRoundingIntervals_.Add(other.dayRoundingIntervals_);
      overtimeRoundingIntervals_.Add(other.overtimeRoundingIntervals_);
      clockingModels_.Add(other.clockingModels_);
      clockingRoundingIntervals_.Add(other.clockingRoundingIntervals_);
      exemptsAutomaticVoices_.Add(other.exemptsAutomaticVoices_);
      automaticVoices_.Add(other.automaticVoices_);
      absenceAutoCompensationVoices_.Add(other.absenceAutoCompensationVoices_);
      timePauses_.Add(other.timePauses_);
      counterVoices_.Add(other.counterVoices_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            dayIntervals_.AddEntriesFrom(ref input, _repeated_dayIntervals_codec);
            break;
          }
          case 18: {
            elasticityIntervals_.AddEntriesFrom(ref input, _repeated_elasticityIntervals_codec);
            break;
          }
          case 26: {
            overtimeRoundingIntervalBands_.AddEntriesFrom(ref input, _repeated_overtimeRoundingIntervalBands_codec);
            break;
          }
          case 34: {
            dailyTotalTimeIntervals_.AddEntriesFrom(ref input, _repeated_dailyTotalTimeIntervals_codec);
            break;
          }
          case 42: {
            dayRoundingIntervals_.AddEntriesFrom(ref input, _repeated_dayRoundingIntervals_codec);
            break;
          }
          case 50: {
            overtimeRoundingIntervals_.AddEntriesFrom(ref input, _repeated_overtimeRoundingIntervals_codec);
            break;
          }
          case 58: {
            clockingModels_.AddEntriesFrom(ref input, _repeated_clockingModels_codec);
            break;
          }
          case 66: {
            clockingRoundingIntervals_.AddEntriesFrom(ref input, _repeated_clockingRoundingIntervals_codec);
            break;
          }
          case 74: {
            exemptsAutomaticVoices_.AddEntriesFrom(ref input, _repeated_exemptsAutomaticVoices_codec);
            break;
          }
          case 82: {
            automaticVoices_.AddEntriesFrom(ref input, _repeated_automaticVoices_codec);
            break;
          }
          case 90: {
            absenceAutoCompensationVoices_.AddEntriesFrom(ref input, _repeated_absenceAutoCompensationVoices_codec);
            break;
          }
          case 98: {
            timePauses_.AddEntriesFrom(ref input, _repeated_timePauses_codec);
            break;
          }
          case 106: {
            counterVoices_.AddEntriesFrom(ref input, _repeated_counterVoices_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion
