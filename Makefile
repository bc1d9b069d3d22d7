# Builds everything into bin/ (assemblies, configs, the native stand-ins of stubs/) and runs the tests.
OUT := bin
NATIVE := $(patsubst stubs/%.c,$(OUT)/lib%.so,$(wildcard stubs/*.c))
DOTNET := dotnet
export DOTNET_CLI_TELEMETRY_OPTOUT := 1
export DOTNET_NOLOGO := 1

.PHONY: all build native test clean

all: build

native: $(NATIVE)

$(OUT)/lib%.so: stubs/%.c stubs/world.h
	@mkdir -p $(OUT)
	gcc -shared -fPIC -O2 -Wall -o $@ $<

build: native
	$(DOTNET) build tests/Normero.Tests.csproj -nologo -v q

test: build
	xvfb-run -a $(DOTNET) test tests/Normero.Tests.csproj --no-build -nologo

clean:
	rm -rf $(OUT) tests/out */obj */src/obj tests/obj
