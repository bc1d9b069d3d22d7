# Builds everything into bin/ (assemblies, configs, the native stand-ins of stubs/) and runs the tests.
SHELL := /bin/bash
OUT := bin
NATIVE := $(patsubst stubs/%.c,$(OUT)/lib%.so,$(wildcard stubs/*.c)) $(OUT)/libWtsapi32.dll.so
DOTNET := dotnet
export DOTNET_CLI_TELEMETRY_OPTOUT := 1
export DOTNET_NOLOGO := 1

.PHONY: all build native test run clean

all: build

native: $(NATIVE)

$(OUT)/lib%.so: stubs/%.c stubs/world.h
	@mkdir -p $(OUT)
	gcc -shared -fPIC -O2 -Wall -o $@ $<

# PelriTo's Users.cs imports wtsapi32 also as "Wtsapi32.dll" (names are case-sensitive here); Mono probes libWtsapi32.dll.so,
# a name that a copy to tests/out (which folds case) keeps apart from libwtsapi32.so.
$(OUT)/libWtsapi32.dll.so: $(OUT)/libwtsapi32.so
	ln -sf libwtsapi32.so $@

$(OUT)/libPROSetProfileMgr.so $(OUT)/libIntelPROSetAPI.so: stubs/proset.h

build: native
	$(DOTNET) build tests/Normero.Tests.csproj -nologo -v q

# Connection logs in only where the host name resolves to a non-loopback IPv4 address: runs that log in
# get a private mount namespace whose /etc/hosts maps it to this machine's own address (no traffic goes there).
HOSTS := $(CURDIR)/$(OUT)/hosts
WITH_HOSTS = printf '127.0.0.1 localhost\n%s %s\n' "$$(hostname -I 2>/dev/null | awk '{print $$1}' | grep . || echo 192.0.2.1)" "$$(hostname)" > $(HOSTS) && \
	unshare -m sh -c 'mount --bind $(HOSTS) /etc/hosts && exec "$$0" "$$@"'

# The tests get their own HOME (Mono keeps the registry and DPAPI keys there) and machine registry
# (HKLM lies under $$MONO_REGISTRY_PATH, else /etc/mono/registry); dotnet keeps the caller's HOME.
TEST_HOME := $(CURDIR)/tests/out/home
test: build
	rm -rf $(TEST_HOME) && mkdir -p $(TEST_HOME)
	set -o pipefail; $(WITH_HOSTS) env HOME=$(TEST_HOME) MONO_REGISTRY_PATH=$(TEST_HOME)/registry DOTNET_CLI_HOME="$$HOME" NUGET_PACKAGES="$${NUGET_PACKAGES:-$$HOME/.nuget/packages}" \
		xvfb-run -a $(DOTNET) test tests/Normero.Tests.csproj --no-build -nologo | tee $(OUT)/test.log
	@sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' $(OUT)/test.log

# The program in run/ (made afresh: HOME, machine registry, world file and its state, browser log, event log), against the service
# stand-in on 127.0.0.1 (settings.xml, written by Settings itself, points both addresses at it), under the display
# or xvfb-run when there is none; the stand-in server stops when the program ends.
RUN := $(CURDIR)/run
run: build
	rm -rf $(RUN) && mkdir -p $(RUN) && cp stubs/world.ini $(RUN)/
	python3 stubs/service.py 0 > $(RUN)/service.port & trap "kill $$!" EXIT; \
	while [ ! -s $(RUN)/service.port ]; do sleep 0.2; done; url=http://127.0.0.1:$$(cat $(RUN)/service.port); \
	echo "Normero.Utilities.Settings.WebServiceURI = \"$$url/ws/rest?method=\"; Normero.Utilities.Settings.ProfileFeedURI = \"$$url/profile?\";" | \
		env -u XDG_CONFIG_HOME HOME=$(RUN) csharp -r:$(OUT)/Normero.dll > /dev/null; \
	cd $(RUN) && $(WITH_HOSTS) env -u XDG_CONFIG_HOME HOME=$(RUN) MONO_REGISTRY_PATH=$(RUN)/registry NORMERO_WORLD=$(RUN)/world.ini NORMERO_BROWSER_LOG=$(RUN)/browser.log \
		MONO_EVENTLOG_TYPE=local:$(RUN)/eventlog PATH=$(CURDIR)/stubs:$$PATH $$([ -n "$$DISPLAY" ] || echo xvfb-run -a) mono $(CURDIR)/$(OUT)/EasyWiFi.exe

clean:
	rm -rf $(OUT) tests/out */obj */src/obj tests/obj stubs/*/obj
