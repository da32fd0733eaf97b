// Stand-in for the MvvmValidation library (not served): the members that LANRONIX calls. Rules
// are evaluated when validated, and ResultChanged reports each target whose result changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace MvvmValidation
{
	public interface IValidatable
	{
		void Validate(Action<ValidationResult> onCompleted);
	}

	public class RuleResult
	{
		private readonly List<string> _errors = new List<string>();

		public bool IsValid { get { return _errors.Count == 0; } }

		public IEnumerable<string> Errors { get { return _errors; } }

		public static RuleResult Assert(bool condition, string errorMessage)
		{
			var result = new RuleResult();
			if (!condition)
				result._errors.Add(errorMessage);
			return result;
		}

		public RuleResult Combine(RuleResult other)
		{
			var result = new RuleResult();
			result._errors.AddRange(_errors.Concat(other._errors));
			return result;
		}
	}

	public class ValidationError
	{
		public ValidationError(string errorText, object target)
		{
			ErrorText = errorText;
			Target = target;
		}

		public string ErrorText { get; private set; }
		public object Target { get; private set; }

		public override string ToString()
		{
			return ErrorText;
		}
	}

	public class ValidationResult
	{
		private readonly List<ValidationError> _errors;

		public ValidationResult(IEnumerable<ValidationError> errors)
		{
			_errors = errors.ToList();
		}

		public bool IsValid { get { return _errors.Count == 0; } }

		public IList<ValidationError> ErrorList { get { return _errors; } }

		public override string ToString()
		{
			return string.Join(Environment.NewLine, _errors.Select(e => e.ErrorText).Distinct());
		}
	}

	public class ValidationResultChangedEventArgs : EventArgs
	{
		public ValidationResultChangedEventArgs(object target, ValidationResult newResult)
		{
			Target = target;
			NewResult = newResult;
		}

		public object Target { get; private set; }
		public ValidationResult NewResult { get; private set; }
	}

	public class ValidationHelper
	{
		private class Rule
		{
			public string[] Targets;
			public Func<RuleResult> Check;
		}

		private readonly List<Rule> _rules = new List<Rule>();
		private readonly Dictionary<string, Func<IEnumerable<IValidatable>>> _children = new Dictionary<string, Func<IEnumerable<IValidatable>>>();
		private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

		public event EventHandler<ValidationResultChangedEventArgs> ResultChanged;

		public void AddRule(Expression<Func<object>> target, Func<RuleResult> rule)
		{
			AddRule(new[] { target }, rule);
		}

		public void AddRule(Expression<Func<object>>[] targets, Func<RuleResult> rule)
		{
			_rules.Add(new Rule { Targets = targets.Select(NameOf).ToArray(), Check = rule });
		}

		public void AddChildValidatableCollection(Expression<Func<IEnumerable<IValidatable>>> collection)
		{
			_children[NameOf(collection)] = collection.Compile();
		}

		/// <summary>Runs every rule tied to the target and updates the result of its targets.</summary>
		public ValidationResult Validate(Expression<Func<object>> target)
		{
			string name = NameOf(target);
			Run(_rules.Where(r => r.Targets.Contains(name)).ToList(), Enumerable.Empty<string>());
			return GetResult(name);
		}

		/// <summary>Runs all rules and validates the children; the rules here are synchronous.</summary>
		public Task<ValidationResult> ValidateAllAsync()
		{
			// Validation is complete before the task is returned, unlike MvvmValidation, which
			// runs it as a background task.
			return Task.FromResult(ValidateAll());
		}

		public Task<ValidationResult> ValidateAllAsync(Action<ValidationResult> onCompleted)
		{
			ValidationResult result = ValidateAll();
			if (onCompleted != null)
				onCompleted(result);
			return Task.FromResult(result);
		}

		public ValidationResult GetResult()
		{
			lock (_errors)
				return new ValidationResult(_errors.SelectMany(e => e.Value.Select(t => new ValidationError(t, e.Key))));
		}

		public ValidationResult GetResult(string target)
		{
			lock (_errors)
			{
				List<string> errors;
				return new ValidationResult(_errors.TryGetValue(target, out errors) ? errors.Select(t => new ValidationError(t, target)) : Enumerable.Empty<ValidationError>());
			}
		}

		private ValidationResult ValidateAll()
		{
			Run(_rules, _children.Keys);
			return GetResult();
		}

		private void Run(List<Rule> rules, IEnumerable<string> children)
		{
			var found = new Dictionary<string, List<string>>();
			foreach (Rule rule in rules)
			{
				RuleResult result = rule.Check();
				foreach (string target in rule.Targets)
				{
					if (!found.ContainsKey(target))
						found[target] = new List<string>();
					found[target].AddRange(result.Errors);
				}
			}

			foreach (string child in children.ToList())
			{
				var errors = new List<string>();
				foreach (IValidatable validatable in _children[child]() ?? Enumerable.Empty<IValidatable>())
					validatable.Validate(r => errors.AddRange(r.ErrorList.Select(e => e.ErrorText)));
				found[child] = errors;
			}

			var changed = new List<string>();
			lock (_errors)
			{
				foreach (KeyValuePair<string, List<string>> pair in found)
				{
					List<string> old;
					_errors.TryGetValue(pair.Key, out old);
					if (!(old ?? new List<string>()).SequenceEqual(pair.Value))
						changed.Add(pair.Key);
					if (pair.Value.Count == 0)
						_errors.Remove(pair.Key);
					else
						_errors[pair.Key] = pair.Value.Distinct().ToList();
				}
			}

			EventHandler<ValidationResultChangedEventArgs> handler = ResultChanged;
			if (handler != null)
				changed.ForEach(t => handler(this, new ValidationResultChangedEventArgs(t, GetResult(t))));
		}

		private static string NameOf(LambdaExpression expression)
		{
			Expression body = expression.Body;
			if (body is UnaryExpression)
				body = ((UnaryExpression) body).Operand;
			return ((MemberExpression) body).Member.Name;
		}
	}

	/// <summary>Answers IDataErrorInfo from a ValidationHelper's last results.</summary>
	public class DataErrorInfoAdapter
	{
		private readonly ValidationHelper _validator;

		public DataErrorInfoAdapter(ValidationHelper validator)
		{
			_validator = validator;
		}

		public string this[string columnName]
		{
			get { return _validator.GetResult(columnName).ToString(); }
		}

		public string Error
		{
			get { return _validator.GetResult().ToString(); }
		}
	}
}
