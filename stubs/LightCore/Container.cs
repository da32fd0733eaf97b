// Stand-in for the LightCore IoC container (not served): the members that LANRONIX calls.
// Every registration is resolved once and kept; IContainer resolves to the container itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LightCore
{
	public interface IContainer
	{
		T Resolve<T>();
	}

	public class ContainerBuilder
	{
		private readonly Dictionary<Type, Func<IContainer, object>> _registrations = new Dictionary<Type, Func<IContainer, object>>();

		/// <summary>
		/// The lifecycle type is ignored and the body is empty: this stub keeps every resolved
		/// instance whatever is passed, whereas LightCore's DefaultControlledBy sets the lifecycle
		/// that later registrations use.
		/// </summary>
		public void DefaultControlledBy<TLifecycle>() where TLifecycle : Lifecycle.ILifecycle, new()
		{
		}

		public void Register<T>(T instance)
		{
			_registrations[typeof(T)] = c => instance;
		}

		public void Register<T>(Func<IContainer, T> factory)
		{
			_registrations[typeof(T)] = c => factory(c);
		}

		/// <summary>Built through its constructor with the most parameters; each is resolved.</summary>
		public void Register<T>()
		{
			_registrations[typeof(T)] = c =>
				{
					ConstructorInfo ctor = typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.OrderByDescending(ci => ci.GetParameters().Length).First();
					object[] args = ctor.GetParameters().Select(p => ((Container) c).Resolve(p.ParameterType)).ToArray();
					return ctor.Invoke(args);
				};
		}

		public IContainer Build()
		{
			return new Container(new Dictionary<Type, Func<IContainer, object>>(_registrations));
		}
	}

	internal class Container : IContainer
	{
		private readonly Dictionary<Type, Func<IContainer, object>> _registrations;
		private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

		public Container(Dictionary<Type, Func<IContainer, object>> registrations)
		{
			_registrations = registrations;
		}

		public T Resolve<T>()
		{
			return (T) Resolve(typeof(T));
		}

		internal object Resolve(Type type)
		{
			if (type == typeof(IContainer))
				return this;

			lock (_instances)
			{
				object instance;
				if (_instances.TryGetValue(type, out instance))
					return instance;

				Func<IContainer, object> factory;
				if (!_registrations.TryGetValue(type, out factory))
					throw new InvalidOperationException("No registration for " + type.FullName);

				instance = factory(this);
				_instances[type] = instance;
				return instance;
			}
		}
	}
}

namespace LightCore.Lifecycle
{
	public interface ILifecycle
	{
	}

	/// <summary>Each registration yields one instance for the container's lifetime.</summary>
	public class SingletonLifecycle : ILifecycle
	{
	}
}
